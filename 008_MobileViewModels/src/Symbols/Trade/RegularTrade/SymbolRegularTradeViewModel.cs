/*
 * Market-order buttons of a symbol's trade panel. Sell needs a bid and Buy needs an ask, and both
 * need a size that has a value and no error. Any change of quotes or size re-evaluates both
 * commands. A tap asks for confirmation showing side, volume and symbol, and only an accepted
 * answer sends the market order. Dispose unhooks both handlers and releases the commands.
 */
using System;
using System.ComponentModel;
using Common.Domain.Traders;
using Common.Domain.Trading.Orders;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade.RegularTrade
{
    /// <summary>
    /// Sends a market order of the ticket's volume once the user confirms it. The buttons work
    /// while the symbol has a quote and a valid volume is typed. The trade panel creates it with
    /// its ticket's size.
    /// </summary>
    [Export(typeof(ISymbolRegularTradeViewModel))]
    public sealed class SymbolRegularTradeViewModel : ViewModel, ISymbolRegularTradeViewModel, IDisposable
    {
        #region Fields

        private readonly string _symbolName;
        private readonly ISizeValuesViewModel _size;
        private readonly IOrderService _orderService;
        private readonly IDialogService _dialogService;

        #endregion

        public SymbolRegularTradeViewModel(string symbolName, ISymbolQuotesViewModel symbolInfoViewModel, ISizeValuesViewModel size,
            IOrderService orderService, IDialogService dialogService, IMobileRelayCommandFactory commandFactory)
        {
            _symbolName = symbolName;
            _size = size;
            _orderService = orderService;
            _dialogService = dialogService;
            SymbolInfoViewModel = symbolInfoViewModel;
            // Each side checks the quote it would trade at: a sell fills at the bid, a buy at the
            // ask.
            SellCommand = commandFactory.Create(() => TradeAsync(TradeSide.Sell), () => CanTrade(SymbolInfoViewModel.Bid != null), true);
            BuyCommand = commandFactory.Create(() => TradeAsync(TradeSide.Buy), () => CanTrade(SymbolInfoViewModel.Ask != null), true);
            SymbolInfoViewModel.PropertyChanged += OnQuotesChanged;
            // One handler serves both sources, since either can change whether a button works.
            _size.PropertyChanged += OnQuotesChanged;
        }

        #region Properties

        public ISymbolQuotesViewModel SymbolInfoViewModel { get; }

        public IMobileCommand SellCommand { get; }

        public IMobileCommand BuyCommand { get; }

        #endregion

        public void Dispose()
        {
            SymbolInfoViewModel.PropertyChanged -= OnQuotesChanged;
            _size.PropertyChanged -= OnQuotesChanged;
            SellCommand.Dispose();
            BuyCommand.Dispose();
        }

        #region Private Methods

        /// <summary>
        /// A null size or an error entry on Value disables the command.
        /// </summary>
        private bool CanTrade(bool hasQuote) => hasQuote && _size.Value.HasValue && _size.Errors[nameof(ISizeValuesViewModel.Value)] == null;

        /// <summary>
        /// A new quote or size: the buttons follow it.
        /// </summary>
        private void OnQuotesChanged(object sender, PropertyChangedEventArgs e)
        {
            SellCommand.RaiseCanExecuteChanged();
            BuyCommand.RaiseCanExecuteChanged();
        }

        private async void TradeAsync(TradeSide tradeSide)
        {
            // Unwrapped without a check, relying on CanTrade having required a value. The volume
            // is read before the await, so the confirmed volume is the one sent even if the size
            // changes while the dialog is open.
            var volume = _size.Value.Value;
            var side = TradeSideLocalizationService.ToLocalizedString(tradeSide);
            // The volume shows with up to two decimals; for example, 1.50 appears as "1.5" and
            // 1000 as "1000".
            var answer = await _dialogService.ShowConfirmationAsync(side, $"{side} {volume:0.##} {_symbolName}?", MobileStrings.OK,
                MobileStrings.Cancel, new PrivateCancellationToken());
            // A cancelled or failed dialog sends nothing.
            if (answer.IsSuccess && answer.Value)
            {
                _orderService.SendMarketOrder(_symbolName, tradeSide, volume);
            }
        }

        #endregion
    }
}
