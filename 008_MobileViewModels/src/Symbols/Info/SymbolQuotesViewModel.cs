using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// Holds the latest quote of a symbol, which its quote subscription hands in.
    /// </summary>
    public sealed class SymbolQuotesViewModel : ViewModel, ISymbolQuotesViewModel
    {
        #region Fields

        private Quote? _bid;
        private Quote? _ask;
        // No price has moved yet; the trade buttons draw no trend for Undefined.
        private TrendDirection _bidDirection = TrendDirection.Equal;
        private TrendDirection _askDirection = TrendDirection.Equal;

        #endregion

        #region Properties

        public Quote? Bid
        {
            get => _bid;
            private set => SetProperty(ref _bid, value);
        }

        public Quote? Ask
        {
            get => _ask;
            private set => SetProperty(ref _ask, value);
        }

        public TrendDirection BidDirection
        {
            get => _bidDirection;
            private set => SetProperty(ref _bidDirection, value);
        }

        public TrendDirection AskDirection
        {
            get => _askDirection;
            private set => SetProperty(ref _askDirection, value);
        }

        public string Spread => _bid.HasValue && _ask.HasValue ? _ask.Value.DigitsInfo.FormatPrice(_ask.Value.Price - _bid.Value.Price) : null;

        #endregion

        /// <summary>
        /// Takes a new quote; each direction compares it with the previous price. The first price
        /// has not moved either.
        /// </summary>
        public void Update(Quote bid, Quote ask)
        {
            BidDirection = DirectionOf(_bid, bid);
            AskDirection = DirectionOf(_ask, ask);
            Bid = bid;
            Ask = ask;
            RaisePropertyChanged(nameof(Spread));
        }

        private static TrendDirection DirectionOf(Quote? previous, Quote current)
        {
            if (previous == null)
            {
                return TrendDirection.Equal;
            }

            return current.Price > previous.Value.Price ? TrendDirection.Up
                : current.Price < previous.Value.Price ? TrendDirection.Down
                : TrendDirection.Equal;
        }
    }
}
