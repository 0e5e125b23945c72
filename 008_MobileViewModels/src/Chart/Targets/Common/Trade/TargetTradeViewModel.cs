/*
 * Backs the trade form on a signal sheet: a volume input, stop loss and take profit from the data
 * provider, live quotes, and sell and buy commands for single and double taps. The four commands'
 * enabled state depends on quotes and volume. For that reason both sources' PropertyChanged events
 * are hooked in the constructor and unhooked in Dispose. Activate copies the direction from the
 * provider. A tap leads either to a confirmation dialog or straight to Trade, which sends the
 * order and then calls the optional callback.
 */
using System;
using System.ComponentModel;
using Common.Domain.Context;
using Common.Domain.Traders;
using Common.Domain.Trading.Orders;
using Core.Binding.Core;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    /// <summary>
    /// Sends a market order of the typed volume on the signal's symbol, with the signal's stop loss
    /// and take profit switched on. With confirmation a single tap asks first; otherwise a double
    /// tap trades at once. A side trades while it has a quote and the volume is above zero.
    /// </summary>
    public sealed class TargetTradeViewModel : ViewModel, ITargetTradeViewModel
    {
        #region Fields

        private readonly ISymbolContext _symbolContext;
        private readonly ITargetTradingDataProvider _dataProvider;
        private readonly Action _onTraded;
        private readonly string _label;
        private readonly IOrderService _orderService;
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Owned here: the size view model wraps it, and each of its changes re-evaluates the
        /// commands.
        /// </summary>
        private readonly SizeValuesViewModel _sizeValues = new SizeValuesViewModel();
        /// <summary>
        /// Stays null until Activate runs.
        /// </summary>
        private bool? _isRising;

        #endregion

        public TargetTradeViewModel(ISymbolContext symbolContext, ITargetTradingDataProvider dataProvider, Action onTraded, TapTradeMode tapTradeMode,
            string label, IOrderService orderService, IDialogService dialogService, IMobileRelayCommandFactory commandFactory,
            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            _symbolContext = symbolContext;
            _dataProvider = dataProvider;
            _onTraded = onTraded;
            _label = label;
            _orderService = orderService;
            _dialogService = dialogService;
            TapTradeMode = tapTradeMode;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // The size control is labelled with the symbol's name.
            SizeViewModel = new SizeViewModelWithDescription(new SizeViewModel(_sizeValues), symbolContext.Value.Name);
            ProtectionsViewModel = new TargetTradeProtectionsViewModel(dataProvider);
            QuotesViewModel = new SymbolQuotesViewModel();
            // Sell needs a bid and buy needs an ask; the single-tap and double-tap commands of one
            // side share the same check.
            SellSingleTapCommand = commandFactory.Create(() => OnSingleTap(TradeSide.Sell), () => CanTrade(QuotesViewModel.Bid != null), true);
            SellDoubleTapCommand = commandFactory.Create(() => OnDoubleTap(TradeSide.Sell), () => CanTrade(QuotesViewModel.Bid != null), true);
            BuySingleTapCommand = commandFactory.Create(() => OnSingleTap(TradeSide.Buy), () => CanTrade(QuotesViewModel.Ask != null), true);
            BuyDoubleTapCommand = commandFactory.Create(() => OnDoubleTap(TradeSide.Buy), () => CanTrade(QuotesViewModel.Ask != null), true);
            // Hooked only after all four commands exist, because the handler raises
            // CanExecuteChanged on each of them.
            QuotesViewModel.PropertyChanged += OnTradeInputChanged;
            _sizeValues.PropertyChanged += OnTradeInputChanged;
        }

        #region Properties

        public ISizeViewModelWithDescription SizeViewModel { get; }

        public TargetTradeProtectionsViewModel ProtectionsViewModel { get; }

        /// <summary>
        /// The symbol's quotes, which its quote subscription hands in.
        /// </summary>
        public SymbolQuotesViewModel QuotesViewModel { get; }

        ISymbolQuotesViewModel ITargetTradeViewModel.QuotesViewModel => QuotesViewModel;

        public bool? IsRising
        {
            get => _isRising;
            private set => SetProperty(ref _isRising, value);
        }

        public TapTradeMode TapTradeMode { get; }

        public IMobileCommand SellSingleTapCommand { get; }

        public IMobileCommand SellDoubleTapCommand { get; }

        public IMobileCommand BuySingleTapCommand { get; }

        public IMobileCommand BuyDoubleTapCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion

        public void Activate()
        {
            // Read here rather than in the constructor, so IsRising stays null until the owner
            // calls Activate.
            IsRising = _dataProvider.IsRising;
        }

        public void Dispose()
        {
            // Unhooks both handlers first so that a later change does not touch disposed commands.
            QuotesViewModel.PropertyChanged -= OnTradeInputChanged;
            _sizeValues.PropertyChanged -= OnTradeInputChanged;
            SellSingleTapCommand.Dispose();
            SellDoubleTapCommand.Dispose();
            BuySingleTapCommand.Dispose();
            BuyDoubleTapCommand.Dispose();
        }

        #region Private Methods

        /// <summary>
        /// A null volume fails the &gt; 0 test, so once this passes Trade can read Value.Value
        /// without it being null. For example, 0.5 with a quote and no error under the "Value" key
        /// allows trading.
        /// </summary>
        private bool CanTrade(bool hasQuote) => hasQuote && _sizeValues.Value > 0 && _sizeValues.Errors[nameof(_sizeValues.Value)] == null;

        /// <summary>
        /// A new quote or size: the buttons follow it.
        /// </summary>
        private void OnTradeInputChanged(object sender, PropertyChangedEventArgs e)
        {
            SellSingleTapCommand.RaiseCanExecuteChanged();
            SellDoubleTapCommand.RaiseCanExecuteChanged();
            BuySingleTapCommand.RaiseCanExecuteChanged();
            BuyDoubleTapCommand.RaiseCanExecuteChanged();
        }

        private async void OnSingleTap(TradeSide tradeSide)
        {
            // A single tap does anything only in WithConfirmation mode.
            if (TapTradeMode != TapTradeMode.WithConfirmation)
            {
                return;
            }

            var side = TradeSideLocalizationService.ToLocalizedString(tradeSide);
            // The volume is printed with at most two decimals (1.5 as 1.5, 1.256 as 1.26), and the
            // form's label is the dialog title.
            var answer = await _dialogService.ShowConfirmationAsync(_label, $"{side} {_sizeValues.Value:0.##} {_symbolContext.Value.Name}?",
                MobileStrings.OK, MobileStrings.Cancel, new PrivateCancellationToken());
            // Trades only when the result is a success carrying true; any other answer does
            // nothing.
            if (answer.IsSuccess && answer.Value)
            {
                Trade(tradeSide);
            }
        }

        private void OnDoubleTap(TradeSide tradeSide)
        {
            // A double tap trades immediately only in Off mode; in WithConfirmation mode it does
            // nothing.
            if (TapTradeMode == TapTradeMode.Off)
            {
                Trade(tradeSide);
            }
        }

        private void Trade(TradeSide tradeSide)
        {
            // The stop loss and take profit currently held by the protections view model go with
            // the order.
            _orderService.SendMarketOrder(_symbolContext.Value.Name, tradeSide, _sizeValues.Value.Value, ProtectionsViewModel.StopLoss,
                ProtectionsViewModel.TakeProfit);
            // Runs right after the send call returns, and only if a callback was given.
            _onTraded?.Invoke();
        }

        #endregion
    }
}
