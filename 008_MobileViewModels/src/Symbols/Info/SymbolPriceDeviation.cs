using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// A change of a symbol's price with the symbol's state, which together give its colour.
    /// </summary>
    public sealed record SymbolPriceDeviation(decimal? Value, SymbolState SymbolState) : ISymbolPriceDeviation;
}
