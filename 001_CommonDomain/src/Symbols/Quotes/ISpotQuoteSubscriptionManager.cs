namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// Asks the trading server for the live quotes of symbols.
    /// </summary>
    public interface ISpotQuoteSubscriptionManager
    {
        /// <summary>
        /// Quotes of the symbols keep coming until the subscription is ended.
        /// </summary>
        ISubscription SubscribeToSymbols(ISymbol[] symbols);
    }
}
