using Common.Domain.Trading.Orders;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// The trade app's orders tab: every pending order of the account.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(MainOrdersTabViewModel))]
    public sealed class MainOrdersTabViewModel : OrdersTabViewModelBase
    {
        public MainOrdersTabViewModel(IOrderRepository orderRepository, IOrderService orderService, IMobileRelayCommandFactory commandFactory)
            : base(_ => true, orderRepository, orderService, commandFactory)
        {
        }
    }
}
