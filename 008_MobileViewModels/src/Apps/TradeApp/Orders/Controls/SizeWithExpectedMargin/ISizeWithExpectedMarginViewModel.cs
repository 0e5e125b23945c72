using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    /// <summary>
    /// An order's size with the volume it makes and the margin it is expected to take.
    /// </summary>
    public interface ISizeWithExpectedMarginViewModel : IViewModel
    {
        ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        IThreadSafeValueSourceViewModel<string> TradeSideAwareExpectedMarginDescription { get; }

        bool IsExpectedMarginVisible { get; }

        IThreadSafeValueSourceViewModel<string> Volume { get; }

        bool IsVolumeVisible { get; }
    }
}
