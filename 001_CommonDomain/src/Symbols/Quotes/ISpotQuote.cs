namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// A spot price of a symbol, as the server sends it.
    /// </summary>
    public interface ISpotQuote
    {
        string SymbolName { get; }

        Quote Bid { get; }

        Quote Ask { get; }
    }
}
