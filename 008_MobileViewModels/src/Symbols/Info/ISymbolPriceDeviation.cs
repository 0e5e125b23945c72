using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// A symbol's price change, e.g. since the start of the day, with the symbol's state.
    /// </summary>
    public interface ISymbolPriceDeviation
    {
        /// <summary>
        /// The change; null while it is not known.
        /// </summary>
        decimal? Value { get; }

        SymbolState SymbolState { get; }
    }
}
