using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Common.Domain.Trading.Orders
{
    /// <summary>
    /// A pending order of the trading account, as the trading server reports it.
    /// </summary>
    public interface IOrder
    {
        long Id { get; }

        string SymbolName { get; }

        TradeSide TradeSide { get; }

        OrderType OrderType { get; }

        decimal Volume { get; }

        /// <summary>
        /// The price the order waits for.
        /// </summary>
        decimal Price { get; }
    }
}
