using Common.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// The side and kind of an order, which together pick its icon.
    /// </summary>
    public readonly struct TradeSideAndOrderType
    {
        public TradeSideAndOrderType(TradeSide tradeSide, OrderType orderType)
        {
            TradeSide = tradeSide;
            OrderType = orderType;
        }

        public TradeSide TradeSide { get; }

        public OrderType OrderType { get; }
    }
}
