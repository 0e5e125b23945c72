using Common.Domain.Server;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Orders
{
    /// <summary>
    /// Sends the account's order requests to the trading server. The orders' new state comes
    /// back through <see cref="IOrderRepository"/>.
    /// </summary>
    public interface IOrderService
    {
        IServerRequest CancelOrder(long orderId);

        /// <summary>
        /// Buys or sells at the market price, with the stop loss and take profit given; a refusal
        /// is told to the user.
        /// </summary>
        IServerRequest SendMarketOrder(string symbolName, TradeSide tradeSide, decimal volume, decimal? stopLoss = null, decimal? takeProfit = null);
    }
}
