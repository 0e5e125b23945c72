using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// A symbol's live bid and ask, and where each moved last.
    /// </summary>
    public interface ISymbolQuotesViewModel : IViewModel
    {
        /// <summary>
        /// Null until the first quote comes.
        /// </summary>
        Quote? Bid { get; }

        Quote? Ask { get; }

        TrendDirection BidDirection { get; }

        TrendDirection AskDirection { get; }

        /// <summary>
        /// Ask less bid, as written with the symbol's digits; null until the first quote comes.
        /// </summary>
        string Spread { get; }
    }
}
