/*
 * Contract for a market order command: its side, its symbol name and its size, which stays
 * unparsed text.
 */
using Common.Domain.Traders;

namespace Common.Domain.Trading.Commands
{
    /// <summary>
    /// A market order.
    /// </summary>
    public interface IMarketCommand : ITradeCommand
    {
        TradeSide TradeSide { get; }
        string QuantityOrVolumeString { get; }
        string SymbolName { get; }
    }
}
