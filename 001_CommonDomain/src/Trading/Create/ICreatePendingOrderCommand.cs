/*
 * Contract for a pending order command: its side, its order type, its symbol name and its size.
 * The size stays unparsed text, so turning it into a number is left to whoever reads the command.
 */
using Common.Domain.Trading.Commands;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Common.Domain.Trading.Create
{
    /// <summary>
    /// Places a pending order.
    /// </summary>
    public interface ICreatePendingOrderCommand : ITradeCommand
    {
        TradeSide TradeSide { get; }
        OrderType OrderType { get; }
        string QuantityOrVolumeString { get; }
        string SymbolName { get; }
    }
}
