using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Common.Domain.Trading.Orders
{
    /// <summary>
    /// A pending order's state at one time; a change on the server gives a new instance.
    /// </summary>
    public sealed class Order : IOrder
    {
        public Order(long id, string symbolName, TradeSide tradeSide, OrderType orderType, decimal volume, decimal price)
        {
            Id = id;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            OrderType = orderType;
            Volume = volume;
            Price = price;
        }

        #region Properties

        public long Id { get; }

        public string SymbolName { get; }

        public TradeSide TradeSide { get; }

        public OrderType OrderType { get; }

        public decimal Volume { get; }

        public decimal Price { get; }

        #endregion
    }
}
