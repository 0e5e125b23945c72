namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Converts the symbol's base asset into its quote asset: the base is sold at the bid.
    /// </summary>
    public sealed class DirectAssetExchanger : IAssetExchanger
    {
        private readonly IShiftedQuotesProvider _shiftedQuotesProvider;
        private readonly ISymbol _symbol;

        public DirectAssetExchanger(ISymbol symbol, IShiftedQuotesProvider shiftedQuotesProvider)
        {
            _symbol = symbol;
            _shiftedQuotesProvider = shiftedQuotesProvider;
        }

        public decimal? Exchange(decimal amount)
        {
            var quote = _shiftedQuotesProvider.GetQuote(_symbol);
            return quote == null ? (decimal?)null : amount * quote.Bid;
        }
    }
}
