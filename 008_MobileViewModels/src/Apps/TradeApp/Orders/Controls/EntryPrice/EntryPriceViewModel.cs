using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.EntryPrice
{
    /// <summary>
    /// The price a pending order fills at. A buy order watches the ask, a sell order the bid: a
    /// limit order's price must lie on the better side of that price (below it to buy, above it
    /// to sell), a stop order's on the worse side; else the order would fill at once.
    /// </summary>
    public sealed class EntryPriceViewModel : ViewModel, IViewModelWithValidation
    {
        #region Fields

        private readonly ISymbolQuotesViewModel _quotes;
        private readonly bool _isBuy;
        private readonly bool _mustBeAbove;
        private decimal _price;

        #endregion

        public EntryPriceViewModel(decimal price, TradeSide tradeSide, Mobile.ViewModels.Apps.TradeApp.Orders.OrderType orderType, ISymbolQuotesViewModel quotes)
        {
            _price = price;
            _quotes = quotes;
            _isBuy = tradeSide == TradeSide.Buy;
            _mustBeAbove = _isBuy == (orderType == Mobile.ViewModels.Apps.TradeApp.Orders.OrderType.Stop);
            _quotes.PropertyChanged += OnQuotesChanged;
            Validate();
        }

        #region Properties

        public decimal Price
        {
            get => _price;
            set
            {
                if (SetProperty(ref _price, value))
                {
                    Validate();
                }
            }
        }

        /// <summary>
        /// The most digits after the dot that a price has.
        /// </summary>
        public int Digits => 5;

        /// <summary>
        /// The side of the market whose price triggers the order.
        /// </summary>
        public string TriggerSide => _isBuy ? MobileStrings.Ask : MobileStrings.Bid;

        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string> { { nameof(Price), null } };

        #endregion

        public void Dispose() => _quotes.PropertyChanged -= OnQuotesChanged;

        private void OnQuotesChanged(object sender, PropertyChangedEventArgs e) => Validate();

        private void Validate()
        {
            var market = (_isBuy ? _quotes.Ask : _quotes.Bid)?.Price;
            var wrongSide = market.HasValue && (_mustBeAbove ? _price <= market : _price >= market);
            Errors[nameof(Price)] = wrongSide ? string.Format(_mustBeAbove ? MobileStrings.PriceMustBeAbove_0_ : MobileStrings.PriceMustBeBelow_0_, market) : null;
            RaisePropertyChanged(nameof(Errors));
        }
    }
}
