/*
 * Orders tab for SymbolOrdersTabViewModel, reusing OrdersTabViewBase's layout and bindings.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public class SymbolOrdersTabView : OrdersTabViewBase<SymbolOrdersTabViewModel>
    {
    }
}
