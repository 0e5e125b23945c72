using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize
{
    /// <summary>
    /// An order's size with its name and a description of its kind (lots, units, amount).
    /// </summary>
    public interface ISizeViewModelWithDescription : IViewModel
    {
        ISizeViewModel SizeViewModel { get; }

        string SizeName { get; }

        string SizeKindDescription { get; }
    }
}
