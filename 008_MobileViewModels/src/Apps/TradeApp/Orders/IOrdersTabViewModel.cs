using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Progress;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// A tab listing pending orders, each of which can be cancelled, and all of them at once.
    /// </summary>
    public interface IOrdersTabViewModel : ITabViewModel
    {
        IReadOnlyList<OrderItemViewModel> Items { get; }

        /// <summary>
        /// True when there is no order to list.
        /// </summary>
        bool IsEmpty { get; }

        IMobileCommand CancelAllCommand { get; }

        bool IsCancelAllVisible { get; }

        ILoadingStatusViewModel LoadingStatusViewModel { get; }
    }
}
