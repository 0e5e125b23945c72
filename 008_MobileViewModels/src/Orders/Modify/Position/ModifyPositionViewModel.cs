/*
 * Edits the stop loss and take profit of one open position and sends only what changed. Both
 * protection view models check their price against a shared close-price function, and any property
 * change in either re-evaluates ModifyCommand. Modify compares the edited values with the
 * position's and either reports that nothing changed or sends the request and closes the screen on
 * its Complete event. Dispose unhooks the field handlers and releases the command.
 */
using System;
using System.ComponentModel;
using Common.Domain.Traders;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Orders.Modify.Position
{
    /// <summary>
    /// Changes the protections of an open position. Each must lie on its side of the price that
    /// closes the position (the bid of a buy, the ask of a sell; its open price until the first
    /// quote). Modify sends them when one differs from the position's; the screen closes once the
    /// server has answered, which the order service tells the user.
    /// </summary>
    [Export(typeof(ModifyPositionViewModel))]
    public sealed class ModifyPositionViewModel : ViewModel, INavigatableViewModel
    {
        #region Fields

        private readonly OpenPosition _position;
        private readonly IOrderService _orderService;
        private readonly IDialogService _dialogService;
        private readonly INavigationService _navigationService;

        #endregion

        public ModifyPositionViewModel(OpenPosition position, ISymbolQuotesViewModel symbolQuotesViewModel, IOrderService orderService, IDialogService dialogService,
            INavigationService navigationService, IMobileRelayCommandFactory commandFactory)
        {
            _position = position;
            _orderService = orderService;
            _dialogService = dialogService;
            _navigationService = navigationService;
            SymbolQuotesViewModel = symbolQuotesViewModel;
            var isBuy = position.TradeSide == TradeSide.Buy;
            // Evaluated on every call, so the checks follow live quotes. Example: a buy with bid
            // 1.1050 uses 1.1050, and with no bid yet it falls back to the position's open price.
            Func<decimal> closePrice = () => (isBuy ? symbolQuotesViewModel.Bid : symbolQuotesViewModel.Ask)?.Price ?? position.Price;
            // A missing protection starts disabled with price 0, so IsEnabled, not the price, says
            // whether one is set.
            StopLossViewModel = new SymbolStopLossViewModel(closePrice, isBuy) { Price = position.StopLoss ?? 0, IsEnabled = position.StopLoss.HasValue };
            TakeProfitViewModel = new ProtectionViewModel(closePrice, isBuy) { Price = position.TakeProfit ?? 0, IsEnabled = position.TakeProfit.HasValue };
            PositionDescription = $"{TradeSideLocalizationService.ToLocalizedString(position.TradeSide)} {position.Volume:0.##} {position.SymbolName}";
            // CanModify is polled again each time either field raises PropertyChanged.
            ModifyCommand = commandFactory.Create(Modify, CanModify, true);
            StopLossViewModel.PropertyChanged += OnFieldChanged;
            TakeProfitViewModel.PropertyChanged += OnFieldChanged;
        }

        #region Properties

        public ISymbolQuotesViewModel SymbolQuotesViewModel { get; }

        public string PositionDescription { get; }

        public SymbolStopLossViewModel StopLossViewModel { get; }

        public ProtectionViewModel TakeProfitViewModel { get; }

        public IMobileCommand ModifyCommand { get; }

        #endregion

        public void Dispose()
        {
            StopLossViewModel.PropertyChanged -= OnFieldChanged;
            TakeProfitViewModel.PropertyChanged -= OnFieldChanged;
            ModifyCommand.Dispose();
        }

        #region Private Methods

        private void OnFieldChanged(object sender, PropertyChangedEventArgs e)
        {
            ModifyCommand.RaiseCanExecuteChanged();
        }

        private bool CanModify()
        {
            // Both prices must have a null error entry; the protection view models own the rules
            // that fill those entries.
            return StopLossViewModel.Errors[nameof(StopLossViewModel.Price)] == null && TakeProfitViewModel.Errors[nameof(TakeProfitViewModel.Price)] == null;
        }

        private void Modify()
        {
            // A disabled field becomes null, so it compares equal to a position that has no such
            // protection.
            var stopLoss = StopLossViewModel.IsEnabled ? StopLossViewModel.Price : (decimal?)null;
            var takeProfit = TakeProfitViewModel.IsEnabled ? TakeProfitViewModel.Price : (decimal?)null;
            // Lifted equality on decimal? treats null as equal to null and 1.1000 as equal to 1.1.
            // Example: the stop loss is kept at 1.0950 and the take profit is still unset, so
            // nothing differs and the message box shows.
            if (stopLoss == _position.StopLoss && takeProfit == _position.TakeProfit)
            {
                _dialogService.ShowMessageBoxAsync(MobileStrings.Modify, MobileStrings.ModifyOrderCommand_NothingToChange, MobileStrings.OK, new PrivateCancellationToken());
                return;
            }

            // The two flags tell the service which value differs, while both values are always
            // sent. The screen closes on Complete without looking at its argument.
            _orderService.ModifyPosition(_position.Id, stopLoss, takeProfit, stopLoss != _position.StopLoss, takeProfit != _position.TakeProfit).Complete += _ =>
                _navigationService.Close(this);
        }

        #endregion
    }
}
