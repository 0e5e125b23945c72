namespace Common.Domain.Symbols
{
    /// <summary>
    /// Gives the latest bid and ask of a symbol, shifted by the trader's spread settings.
    /// </summary>
    public interface IShiftedQuotesProvider
    {
        /// <summary>
        /// Null while the symbol has no quote.
        /// </summary>
        ShiftedQuote GetQuote(ISymbol symbol);
    }
}
