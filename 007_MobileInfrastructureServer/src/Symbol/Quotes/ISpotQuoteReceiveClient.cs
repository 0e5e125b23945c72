using System;
using Common.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Server.Symbol.Quotes
{
    /// <summary>
    /// Receives the spot quotes that the server sends.
    /// </summary>
    public interface ISpotQuoteReceiveClient
    {
        event Action<ISpotQuote> QuoteReceived;
    }
}
