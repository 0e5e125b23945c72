using System;
using System.ComponentModel;
using Common.Domain.Traders;
using Common.Domain.Trading.Orders;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    /// <summary>
    /// Sends a market order of the typed size on a tap, without asking. The buttons work while the
    /// symbol has a quote, a valid size is typed and no order of this panel waits for its answer,
    /// so a double tap sends one order.
    /// </summary>
    [Export(typeof(ISymbolQuickTradeViewModel))]
    public sealed class SymbolQuickTradeViewModel : ViewModel, ISymbolQuickTradeViewModel, IDisposable
    {
        #region Fields

        private readonly string _symbolName;
        private readonly IOrderService _orderService;
        private bool _isSending;

        #endregion

        public SymbolQuickTradeViewModel(string symbolName, ISymbolQuotesViewModel quotesViewModel, ISizeViewModel sizeViewModel,
            IOrderService orderService, IMobileRelayCommandFactory commandFactory, IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            _symbolName = symbolName;
            _orderService = orderService;
            QuotesViewModel = quotesViewModel;
            SizeViewModel = sizeViewModel;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            SellCommand = commandFactory.Create(() => Trade(TradeSide.Sell), () => CanTrade(QuotesViewModel.Bid != null), true);
            BuyCommand = commandFactory.Create(() => Trade(TradeSide.Buy), () => CanTrade(QuotesViewModel.Ask != null), true);
            QuotesViewModel.PropertyChanged += OnTradeConditionsChanged;
            SizeViewModel.SizeValuesViewModel.PropertyChanged += OnTradeConditionsChanged;
        }

        #region Properties

        public ISymbolQuotesViewModel QuotesViewModel { get; }

        /// <summary>
        /// The traders' sentiment comes from a feed that this build does not receive.
        /// </summary>
        public bool ShowMarketSentiments => false;

        public IMobileCommand SellCommand { get; }

        public IMobileCommand BuyCommand { get; }

        /// <summary>
        /// A double tap trades as a tap does; the order in flight keeps it to one order.
        /// </summary>
        public IMobileCommand SellDoubleTapCommand => SellCommand;

        public IMobileCommand BuyDoubleTapCommand => BuyCommand;

        public ISizeViewModel SizeViewModel { get; }

        public bool AllowEdit => true;

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion

        public void Dispose()
        {
            QuotesViewModel.PropertyChanged -= OnTradeConditionsChanged;
            SizeViewModel.SizeValuesViewModel.PropertyChanged -= OnTradeConditionsChanged;
            SellCommand.Dispose();
            BuyCommand.Dispose();
        }

        #region Private Methods

        private bool CanTrade(bool hasQuote)
        {
            var size = SizeViewModel.SizeValuesViewModel;
            return hasQuote && !_isSending && size.Value.HasValue && size.Errors[nameof(ISizeValuesViewModel.Value)] == null;
        }

        private void OnTradeConditionsChanged(object sender, PropertyChangedEventArgs e)
        {
            SellCommand.RaiseCanExecuteChanged();
            BuyCommand.RaiseCanExecuteChanged();
        }

        private void Trade(TradeSide tradeSide)
        {
            _isSending = true;
            OnTradeConditionsChanged(this, null);
            _orderService.SendMarketOrder(_symbolName, tradeSide, SizeViewModel.SizeValuesViewModel.Value.Value).Complete += _ =>
            {
                _isSending = false;
                OnTradeConditionsChanged(this, null);
            };
        }

        #endregion
    }
}
