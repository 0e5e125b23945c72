/*
 * The constructor only stores its dependencies. InitializeAsync builds the trade panel, the orders
 * tab and the history tab's filter for the given symbol name, then lists the tabs with orders
 * selected. Outside warm-up mode it also hooks the quote event and subscribes once the symbol
 * model is found. Quotes for every symbol arrive through one event, and only this symbol's are
 * passed to the quotes object the trade panel was built with. Initialization completes as soon as
 * the parts are built, without waiting for the subscription. Dispose cancels the lookup token,
 * unhooks and unsubscribes, and disposes both tabs.
 */
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Server.Symbol.Quotes;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// One symbol's screen: its trade panel over its orders and history tabs. Once shown it
    /// subscribes to the symbol's quotes and hands each one to the panel; in warm-up mode it only
    /// builds its parts. It is the app's order-entry screen too: its trade panel places the orders.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewViewModel), typeof(ICreateOrderViewModel))]
    public sealed class SymbolOverviewViewModel : ViewModel, ISymbolOverviewViewModel, ICreateOrderViewModel
    {
        #region Fields

        private readonly IFactory<string, ISymbolQuotesViewModel, ISymbolTradeWithInfoViewModel> _symbolTradeWithInfoFactory;
        private readonly IFactory<string, SymbolOrdersTabViewModel> _ordersTabFactory;
        private readonly SymbolHistoryTabViewModel _historyTab;
        private readonly ISymbolRepository _symbolRepository;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISpotQuoteReceiveClient _spotQuoteReceiveClient;
        private readonly SymbolQuotesViewModel _quotes = new SymbolQuotesViewModel();
        private readonly PrivateCancellationToken _cancellationToken = new PrivateCancellationToken();
        /// <summary>
        /// Completed only by InitializeAsync, so anything awaiting Initialization waits until the
        /// parts exist.
        /// </summary>
        private readonly TaskCompletionSource<bool> _initialization = new TaskCompletionSource<bool>();
        private SymbolOrdersTabViewModel _ordersTab;
        private ISubscription _subscription;
        private string _symbolName;

        #endregion

        #region Construction

        public SymbolOverviewViewModel(IFactory<string, ISymbolQuotesViewModel, ISymbolTradeWithInfoViewModel> symbolTradeWithInfoFactory,
            IFactory<string, SymbolOrdersTabViewModel> ordersTabFactory, SymbolHistoryTabViewModel historyTab, ISymbolRepository symbolRepository,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, ISpotQuoteReceiveClient spotQuoteReceiveClient)
        {
            _symbolTradeWithInfoFactory = symbolTradeWithInfoFactory;
            _ordersTabFactory = ordersTabFactory;
            _historyTab = historyTab;
            _symbolRepository = symbolRepository;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _spotQuoteReceiveClient = spotQuoteReceiveClient;
        }

        #endregion

        #region Properties

        public Task Initialization => _initialization.Task;

        public ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; private set; }

        public IUIThreadCollection<ITabViewModel> Tabs { get; } = new UIThreadCollection<ITabViewModel>();

        /// <summary>
        /// Setting SelectedTab raises no change notice.
        /// </summary>
        public ITabViewModel SelectedTab { get; set; }

        #endregion

        #region Methods

        public Task InitializeAsync(SymbolOverviewViewModelParameters parameters)
        {
            _symbolName = parameters.SymbolName;
            SymbolTradeWithInfoViewModel = _symbolTradeWithInfoFactory.Create(_symbolName, _quotes);
            _ordersTab = _ordersTabFactory.Create(_symbolName);
            // Setting the name rebuilds the history tab's list for this symbol.
            _historyTab.SymbolName = _symbolName;
            Tabs.Add(_ordersTab);
            Tabs.Add(_historyTab);
            SelectedTab = _ordersTab;

            if (!parameters.IsWarmUpMode)
            {
                _spotQuoteReceiveClient.QuoteReceived += OnQuoteReceived;
                // The subscription needs the symbol model, so it waits for the lookup. The quote
                // handler is hooked before this, so it is already in place when quotes start
                // arriving.
                _symbolRepository.GetSymbolModelByName(_symbolName, _cancellationToken)
                    .OnSuccess(result => _subscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(new[] { result.SymbolModel }));
            }

            // TrySetResult is used rather than SetResult, so a repeated call does not throw on an
            // already completed task.
            _initialization.TrySetResult(true);
            return Initialization;
        }

        /// <summary>
        /// The order-entry screen's parameters name no symbol: its parts are built for none.
        /// </summary>
        Task ICreateOrderViewModel.InitializeAsync(CreateOrderViewModelParameters parameters)
        {
            // Only the warm-up flag is carried over from the order-entry parameters.
            return InitializeAsync(new SymbolOverviewViewModelParameters { IsWarmUpMode = parameters.IsWarmupMode });
        }

        public void Dispose()
        {
            _cancellationToken.TryCancel();
            _spotQuoteReceiveClient.QuoteReceived -= OnQuoteReceived;
            // _subscription is null in warm-up mode or until the lookup succeeds, and _ordersTab
            // is null if InitializeAsync never ran; hence the null checks.
            _subscription?.Unsubscribe();
            _ordersTab?.Dispose();
            // The history tab was passed into the constructor and is disposed here, which unhooks
            // its repository and filter handlers.
            _historyTab.Dispose();
        }

        private void OnQuoteReceived(ISpotQuote quote)
        {
            // The names are compared with ==, so a quote must match the symbol name exactly, case
            // included, to update the bid and ask.
            if (quote.SymbolName == _symbolName)
            {
                _quotes.Update(quote.Bid, quote.Ask);
            }
        }

        #endregion
    }
}
