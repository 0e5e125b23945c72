/*
 * Keeps the symbol, side, order type and volume text of a sent pending order, for the command's
 * messages.
 */
using Common.Domain.Traders;
using Common.Domain.Trading.Create;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// A pending order sent, with what the server answered when it refused it.
    /// </summary>
    public sealed class CreatePendingOrderCommand : TradeCommand, ICreatePendingOrderCommand
    {
        public CreatePendingOrderCommand(string symbolName, TradeSide tradeSide, OrderType orderType, decimal volume)
        {
            SymbolName = symbolName;
            TradeSide = tradeSide;
            OrderType = orderType;
            // The volume is shown with at most two decimals and no trailing zeros: 2.50 gives
            // "2.5" and 3 gives "3".
            QuantityOrVolumeString = volume.ToString("0.##");
        }

        #region Properties

        public TradeSide TradeSide { get; }

        public OrderType OrderType { get; }

        public string QuantityOrVolumeString { get; }

        public string SymbolName { get; }

        #endregion
    }
}
