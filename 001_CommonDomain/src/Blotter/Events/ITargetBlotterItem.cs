using Common.Domain.Symbols;
using Common.Domain.Trading.Signals.Common;

namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// A trading signal in the activity feed.
    /// </summary>
    public interface ITargetBlotterItem : IBlotterItem
    {
        /// <summary>
        /// Null when the signal's symbol is not traded on the account.
        /// </summary>
        ISymbol SymbolModel { get; }

        ITradingCentralTarget TradingCentralTarget { get; }
    }
}
