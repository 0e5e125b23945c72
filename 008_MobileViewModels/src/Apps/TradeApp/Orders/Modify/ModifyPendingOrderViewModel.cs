/*
 * Each editable part is a separate view model built from the order in the constructor. Stop loss
 * and take profit read the entry price through a delegate, so they always check against its
 * current value. The form listens to PropertyChanged on every item in Fields: any change
 * re-queries ModifyCommand, and a new entry price also re-validates both protections. Modify works
 * out which parts changed and stops with a message if none did. Otherwise it shows the progress
 * bar, which disables both commands, until the service raises Complete. Dispose removes the same
 * handlers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Traders;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Orders;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.EntryPrice;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    /// <summary>
    /// Changes a pending order: its size, entry price, protections and expiry. Modify sends the
    /// change when every field is valid and something differs from the order; cancel cancels the
    /// order. The screen closes once the server has answered, which the order service tells the
    /// user.
    /// </summary>
    [Export(typeof(ModifyPendingOrderViewModel))]
    public sealed class ModifyPendingOrderViewModel : ViewModel, INavigatableViewModel, IViewModelWithValidation
    {
        #region Fields

        private readonly IOrder _order;
        private readonly IOrderService _orderService;
        private readonly IDialogService _dialogService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// True from the moment Modify sends until its Complete handler runs; both commands are
        /// disabled while it is set.
        /// </summary>
        private bool _isNeedToShowProgressBar;

        #endregion

        public ModifyPendingOrderViewModel(IOrder order, ISymbolQuotesViewModel symbolQuotesViewModel, IOrderService orderService, IDialogService dialogService,
            INavigationService navigationService, IMobileRelayCommandFactory commandFactory)
        {
            _order = order;
            _orderService = orderService;
            _dialogService = dialogService;
            _navigationService = navigationService;
            SymbolQuotesViewModel = symbolQuotesViewModel;
            var isBuy = order.TradeSide == TradeSide.Buy;
            // The size starts at the order's current volume, so an untouched size does not count
            // as changed in Modify.
            var size = new SizeViewModel(new SizeValuesViewModel { Value = order.Volume });
            SizeViewModelWithDescription = new SizeViewModelWithDescription(size, order.SymbolName);
            EntryPriceViewModel = new EntryPriceViewModel(order.Price, order.TradeSide, order.OrderType, symbolQuotesViewModel);
            StopLossViewModel = new SymbolStopLossViewModel(() => EntryPriceViewModel.Price, isBuy);
            TakeProfitViewModel = new ProtectionViewModel(() => EntryPriceViewModel.Price, isBuy);
            // Built with null; Modify flags an expiry change whenever Expiry has a value.
            ExpiryViewModel = new PendingOrderExpiryViewModel(null);
            // The volume is formatted with at most two decimals, so 2.000 shows as 2 and 1.234 as
            // 1.23. The text says Stop only for the Stop type and Limit for every other type.
            OrderDescription = $"{TradeSideLocalizationService.ToLocalizedString(order.TradeSide)} {(IsStopOrStopLimitOrder ? MobileStrings.Stop : MobileStrings.Limit)} {order.Volume:0.##} {order.SymbolName}";
            CancelCommand = commandFactory.Create(Cancel, () => !IsNeedToShowProgressBar, true);
            ModifyCommand = commandFactory.Create(Modify, CanModify, true);
            // Each field must also implement INotifyPropertyChanged, because this cast is
            // unchecked.
            foreach (var field in Fields)
            {
                ((INotifyPropertyChanged)field).PropertyChanged += OnFieldChanged;
            }
        }

        #region Properties

        public ISymbolQuotesViewModel SymbolQuotesViewModel { get; }

        /// <summary>
        /// The symbol's change, high and low of the day come with its daily bars, which the server
        /// does not send in this build.
        /// </summary>
        public IThreadSafeValueSourceViewModel<string> ChangeHighLowDescriptionViewModel { get; } =
            new ThreadSafeValueSourceViewModel<string>(new ConstantValueSource<string>(string.Empty));

        /// <summary>
        /// Only a stop-limit order has a limit range; the orders of the account are limit or stop
        /// orders.
        /// </summary>
        public bool HasLimitRange => false;

        public decimal LimitRange { get; set; }

        public string OrderDescription { get; }

        public ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        public ProtectionViewModel TakeProfitViewModel { get; }

        public SymbolStopLossViewModel StopLossViewModel { get; }

        public EntryPriceViewModel EntryPriceViewModel { get; }

        public PendingOrderExpiryViewModel ExpiryViewModel { get; }

        public bool IsStopOrStopLimitOrder => _order.OrderType == Mobile.ViewModels.Apps.TradeApp.Orders.OrderType.Stop;

        public bool IsNeedToShowProgressBar
        {
            get => _isNeedToShowProgressBar;
            private set
            {
                // The commands are re-queried only after the new value is stored, because both
                // can-execute checks read IsNeedToShowProgressBar.
                SetProperty(ref _isNeedToShowProgressBar, value);
                CancelCommand.RaiseCanExecuteChanged();
                ModifyCommand.RaiseCanExecuteChanged();
            }
        }

        public IMobileCommand CancelCommand { get; }

        public IMobileCommand ModifyCommand { get; }

        /// <summary>
        /// The LimitRange entry always stays null: HasLimitRange is false and nothing in this class
        /// writes the entry.
        /// </summary>
        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string> { { nameof(LimitRange), null } };

        private ISizeValuesViewModel Size => SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel;

        /// <summary>
        /// A new array is built on every read, but it always holds the same five objects, so the
        /// constructor, CanModify and Dispose all work on one set.
        /// </summary>
        private IEnumerable<IViewModelWithValidation> Fields => new IViewModelWithValidation[] { Size, EntryPriceViewModel, StopLossViewModel, TakeProfitViewModel, ExpiryViewModel };

        #endregion

        public void Dispose()
        {
            foreach (var field in Fields)
            {
                ((INotifyPropertyChanged)field).PropertyChanged -= OnFieldChanged;
            }

            EntryPriceViewModel.Dispose();
            CancelCommand.Dispose();
            ModifyCommand.Dispose();
        }

        #region Private Methods

        private void OnFieldChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both protections validate against the entry price delegate, so a new price can make
            // a stop loss or take profit valid or invalid. Re-validating both keeps their errors
            // current before ModifyCommand is re-queried below.
            if (sender == EntryPriceViewModel && e.PropertyName == nameof(EntryPriceViewModel.Price))
            {
                StopLossViewModel.Validate();
                TakeProfitViewModel.Validate();
            }

            ModifyCommand.RaiseCanExecuteChanged();
        }

        private bool CanModify()
        {
            // Modify needs three things: no progress bar, a size value, and only nulls in every
            // field's error dictionary. Modify relies on the size check when it reads
            // Size.Value.Value.
            return !IsNeedToShowProgressBar && Size.Value.HasValue && Fields.All(field => field.Errors.Values.All(error => error == null));
        }

        private void Cancel()
        {
            // The cancel request is sent and the screen closes at once, without waiting for the
            // server's answer.
            _orderService.CancelOrder(_order.Id);
            _navigationService.Close(this);
        }

        private void Modify()
        {
            var expiry = ExpiryViewModel.Expiry;
            // An enabled protection counts as modified even at its old value, while price and size
            // count only when they differ from the order. The fifth flag is always false.
            var fields = new ModifiedOrderFields(StopLossViewModel.IsEnabled, TakeProfitViewModel.IsEnabled, EntryPriceViewModel.Price != _order.Price,
                expiry.HasValue, false, Size.Value != _order.Volume);
            // With all six flags false, only a message is shown and nothing is sent. For example:
            // same price and size, both protections off, and no expiry.
            if (fields.Equals(new ModifiedOrderFields(false, false, false, false, false, false)))
            {
                _dialogService.ShowMessageBoxAsync(MobileStrings.Modify, MobileStrings.ModifyOrderCommand_NothingToChange, MobileStrings.OK, new PrivateCancellationToken());
                return;
            }

            // The progress bar is raised before sending, so a second tap finds ModifyCommand
            // disabled.
            IsNeedToShowProgressBar = true;
            _orderService.ModifyOrder(_order.Id, Size.Value.Value, EntryPriceViewModel.Price, StopLossViewModel.IsEnabled ? StopLossViewModel.Price : null,
                TakeProfitViewModel.IsEnabled ? TakeProfitViewModel.Price : null, expiry, fields).Complete += _ =>
            {
                // The handler ignores its argument, so it clears the progress bar and closes the
                // screen whatever result it receives.
                IsNeedToShowProgressBar = false;
                _navigationService.Close(this);
            };
        }

        #endregion
    }
}
