namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Converts the symbol's quote asset into its base asset: the base is bought at the ask.
    /// </summary>
    public sealed class ReverseAssetExchanger : IAssetExchanger
    {
        private readonly IShiftedQuotesProvider _shiftedQuotesProvider;
        private readonly ISymbol _symbol;

        public ReverseAssetExchanger(ISymbol symbol, IShiftedQuotesProvider shiftedQuotesProvider)
        {
            _symbol = symbol;
            _shiftedQuotesProvider = shiftedQuotesProvider;
        }

        public decimal? Exchange(decimal amount)
        {
            var quote = _shiftedQuotesProvider.GetQuote(_symbol);
            return quote == null || quote.Ask == 0m ? (decimal?)null : amount / quote.Ask;
        }
    }
}
