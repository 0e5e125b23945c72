using Common.Domain.Server;

namespace Common.Domain.Trading.Orders
{
    /// <summary>
    /// Sends the account's order requests to the trading server. The orders' new state comes
    /// back through <see cref="IOrderRepository"/>.
    /// </summary>
    public interface IOrderService
    {
        IServerRequest CancelOrder(long orderId);
    }
}
