using Mobile.ViewModels.Apps.TradeApp.Orders;
using System;
using Common.Domain.Server;
using Common.Domain.Traders;
using Common.Domain.Trading.Modify;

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
        /// Changes a pending order; the outcome, done or refused, is told to the user.
        /// </summary>
        IServerRequest ModifyOrder(long orderId, decimal volume, decimal price, decimal? stopLoss, decimal? takeProfit, DateTime? expiration,
            ModifiedOrderFields modifiedFields);

        /// <summary>
        /// Buys or sells at the market price, with the stop loss and take profit given; a refusal
        /// is told to the user.
        /// </summary>
        IServerRequest SendMarketOrder(string symbolName, TradeSide tradeSide, decimal volume, decimal? stopLoss = null, decimal? takeProfit = null);

        /// <summary>
        /// Places an order that fills when the market reaches its price; a refusal is told to the
        /// user.
        /// </summary>
        IServerRequest SendPendingOrder(string symbolName, TradeSide tradeSide, OrderType orderType, decimal volume, decimal price);

        /// <summary>
        /// Closes the whole position at the market price; a refusal is told to the user.
        /// </summary>
        IServerRequest ClosePosition(long positionId, string symbolName, decimal volume);

        /// <summary>
        /// Sets the protections of a position (null takes one off); the outcome, done or refused,
        /// is told to the user.
        /// </summary>
        IServerRequest ModifyPosition(long positionId, decimal? stopLoss, decimal? takeProfit, bool isStopLossChanged, bool isTakeProfitChanged);
    }
}
