using Common.Domain.Trading.Orders;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// The symbol overview's orders tab: the pending orders of one symbol, created for its name.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(SymbolOrdersTabViewModel))]
    public sealed class SymbolOrdersTabViewModel : OrdersTabViewModelBase
    {
        public SymbolOrdersTabViewModel(string symbolName, IOrderRepository orderRepository, IOrderService orderService, IMobileRelayCommandFactory commandFactory)
            : base(order => order.SymbolName == symbolName, orderRepository, orderService, commandFactory)
        {
        }
    }
}
