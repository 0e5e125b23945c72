/*
 * Orders tab using OrdersTabViewBase's layout and bindings with MainOrdersTabViewModel.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public class MainOrdersTabView : OrdersTabViewBase<MainOrdersTabViewModel>
    {
    }
}
