/*
 * Pending-order form of a symbol's trade panel: order type, side and price are set here, and the
 * size comes from a shared size view model. Every change of quotes, size, type, price or side goes
 * through OnOrderChanged, which re-raises the title and availability and re-evaluates
 * PlaceOrderCommand. PlaceOrder marks the order as sending until the service's Complete event, so
 * it cannot be placed again meanwhile.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders;
using System.ComponentModel;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Orders;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// Places a limit, stop or stop-limit order of the typed size at the picked price. A buy order
    /// watches the ask, a sell order the bid: a limit price must lie on the better side of it, a
    /// stop price on the worse side; until it does, and while an order waits for its answer, the
    /// order cannot be placed.
    /// </summary>
    [Export(typeof(ISymbolPendingOrderViewModel))]
    public sealed class SymbolPendingOrderViewModel : ViewModel, ISymbolPendingOrderViewModel
    {
        #region Fields

        private readonly string _symbolName;
        private readonly ISymbolQuotesViewModel _quotes;
        private readonly IOrderService _orderService;
        private OrderType _orderType;
        private decimal? _price;
        private TradeSide _tradeSide;
        private bool _isSending;

        #endregion

        public SymbolPendingOrderViewModel(string symbolName, ISymbolQuotesViewModel quotes, ISizeViewModel sizeViewModel, IOrderService orderService,
            IMobileRelayCommandFactory commandFactory)
        {
            _symbolName = symbolName;
            _quotes = quotes;
            _orderService = orderService;
            SizeViewModel = sizeViewModel;
            // The can-execute check reads CanExecutePendingOrder live, so the command follows
            // every recompute.
            PlaceOrderCommand = commandFactory.Create(PlaceOrder, () => CanExecutePendingOrder, true);
            SelectBuyCommand = commandFactory.Create(() => TradeSide = TradeSide.Buy, () => true, true);
            // IsSellEnabled is always true, so selling is never blocked.
            SelectSellCommand = commandFactory.Create(() => TradeSide = TradeSide.Sell, () => IsSellEnabled, true);
            _quotes.PropertyChanged += OnOrderChanged;
            SizeViewModel.SizeValuesViewModel.PropertyChanged += OnOrderChanged;
        }

        #region Properties

        public ISizeViewModel SizeViewModel { get; }

        public OrderType OrderType
        {
            get => _orderType;
            // Every order property goes through SetOrderProperty, so the title and availability
            // follow each change.
            set => SetOrderProperty(ref _orderType, value, nameof(OrderType));
        }

        public decimal? Price
        {
            get => _price;
            set => SetOrderProperty(ref _price, value, nameof(Price));
        }

        public TradeSide TradeSide
        {
            get => _tradeSide;
            private set => SetOrderProperty(ref _tradeSide, value, nameof(TradeSide));
        }

        /// <summary>
        /// Symbols that may only be bought come with the symbol's trading rules, which the server
        /// does not send in this build.
        /// </summary>
        public bool IsSellEnabled => true;

        /// <summary>
        /// Joins side, type and price. With no price, the trailing space left by the empty price is
        /// trimmed, so only side and type remain.
        /// </summary>
        public string CreateOrderButtonTitle =>
            $"{TradeSideLocalizationService.ToLocalizedString(TradeSide)} {OrderTypeName} {_price}".TrimEnd();

        public bool CanExecutePendingOrder
        {
            get
            {
                var size = SizeViewModel.SizeValuesViewModel;
                var market = (TradeSide == TradeSide.Buy ? _quotes.Ask : _quotes.Bid)?.Price;
                // True means the price must lie above the market: a buy stop or stop-limit, or a
                // sell limit. Example: a buy limit gives true == false, which is false, so its
                // price must lie below the ask; a sell stop gives false == true, so its price must
                // lie below the bid.
                var mustBeAbove = (TradeSide == TradeSide.Buy) == (OrderType != OrderType.Limit);
                // Example: with the ask at 1.1000, a buy limit at 1.0950 passes and one at 1.1000
                // fails, since equality meets neither side. With no quote for the side, the order
                // is blocked.
                return !_isSending && size.Value.HasValue && size.Errors[nameof(ISizeValuesViewModel.Value)] == null
                       && market.HasValue && _price.HasValue && (mustBeAbove ? _price > market : _price < market);
            }
        }

        public IMobileCommand PlaceOrderCommand { get; }

        public IMobileCommand SelectBuyCommand { get; }

        public IMobileCommand SelectSellCommand { get; }

        private string OrderTypeName => OrderType == OrderType.Limit ? MobileStrings.Limit : OrderType == OrderType.Stop ? MobileStrings.Stop : MobileStrings.StopLimit;

        #endregion

        #region Private Methods

        private void SetOrderProperty<T>(ref T field, T value, string propertyName)
        {
            // Only a change that SetProperty reports triggers the recompute.
            if (SetProperty(ref field, value, propertyName))
            {
                OnOrderChanged(this, null);
            }
        }

        private void OnOrderChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(CanExecutePendingOrder));
            RaisePropertyChanged(nameof(CreateOrderButtonTitle));
            PlaceOrderCommand.RaiseCanExecuteChanged();
        }

        private void PlaceOrder()
        {
            // Set and raised before sending, so the button disables before the request goes out.
            _isSending = true;
            OnOrderChanged(this, null);
            // The unwrapped size and price rely on CanExecutePendingOrder having required both.
            _orderService.SendPendingOrder(_symbolName, TradeSide, OrderType, SizeViewModel.SizeValuesViewModel.Value.Value, _price.Value).Complete += _ =>
            {
                // Cleared on Complete whatever its argument, which lets the user place another
                // order.
                _isSending = false;
                OnOrderChanged(this, null);
            };
        }

        #endregion
    }
}
