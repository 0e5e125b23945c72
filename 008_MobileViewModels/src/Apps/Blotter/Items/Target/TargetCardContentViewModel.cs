/*
 * Builds the content of a blotter card for a trading signal target: story title and summary, an
 * image, the term text, and commands that show details or the symbol alias settings. A trade view
 * model is created and activated only when the blotter item has a symbol model. Without one,
 * TradeViewModel stays null and quote subscription does nothing. IsInVisibleArea drives quotes:
 * setting it true subscribes to spot quotes for the card's symbol, and setting it false releases
 * that subscription. Dispose releases the subscription and the objects this card created.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Common.Domain.Blotter.Events;
using Common.Domain.Context;
using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// Exported per dependency, so each card gets its own instance, contexts and subscription.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ITargetCardContentViewModel))]
    public class TargetCardContentViewModel : ViewModel, ITargetCardContentViewModel
    {
        private readonly IMobileThreadSafeField<bool> _isInVisibleAreaField;
        private readonly INavigationService _navigationService;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISymbolContext _symbolContext;
        private readonly ITargetConstantContext<Common.Domain.Trading.Signals.Common.ITradingCentralTarget> _targetContext;
        private readonly IBlotterTargetDetailsViewModelFactory _targetDetailsViewModelFactory;
        private readonly ITargetTradingDataProvider _targetTradingDataProvider;
        /// <summary>
        /// Holds the quote subscription while the card is visible; it is null before the first
        /// subscription and after each unsubscribe.
        /// </summary>
        private ISubscription _subscriptionToQuotes;

        public TargetCardContentViewModel(ITargetBlotterItem blotterItem, 
            ITargetTradeViewModelFactory tradeViewModelFactory,
            ITargetConstantContextFactory targetConstantContextFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory,
            IFactory<string, IImageViewModel> imageViewModelFactory,
            IBlotterTargetDetailsViewModelFactory targetDetailsViewModelFactory,
            INavigationService navigationService, 
            INavigationCommandFactory navigationCommandFactory, 
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, 
            ITradingCentralTargetTradingDataProviderFactory targetTradingDataProviderFactory)
        {
            // The symbol context exists only when the item has a symbol model; later code checks
            // it for null or passes it on as it is.
            if (blotterItem.SymbolModel != null)
            {
                _symbolContext = symbolContextFactory.CreateForSymbol(blotterItem.SymbolModel);
            }
            var tradingCentralTarget = blotterItem.TradingCentralTarget;
            // The target context wraps the signal for the trading data provider and the details
            // screen; this instance owns it and disposes it.
            _targetContext = targetConstantContextFactory.Create(tradingCentralTarget);
            _targetDetailsViewModelFactory = targetDetailsViewModelFactory;
            _navigationService = navigationService;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            StoryTitle = tradingCentralTarget.Story.Title;
            StorySummary = tradingCentralTarget.Story.Summary;
            ImageViewModel = imageViewModelFactory.Create(tradingCentralTarget.ImageUrl);
            Term = tradingCentralTarget.Term.ToDisplayString();
            _targetTradingDataProvider = targetTradingDataProviderFactory.Create(_targetContext);
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
            ShowSettingsCommand = navigationCommandFactory.Create(ShowSettings);
            // Starts at false, so no quotes are requested until the view reports the card as
            // visible; OnIsInVisibleAreaChanged runs on each change.
            _isInVisibleAreaField = MobileThreadSafeFields.CreateMutable(this, false, OnIsInVisibleAreaChanged);

            if (_symbolContext == null)
            {
                // Returning here leaves TradeViewModel null, which is why Dispose uses a
                // null-conditional call on it.
                return;
            }

            // The trade view model is built from the symbol context and the target trading data
            // provider, with taps needing confirmation. It is activated at once, so its active
            // state does not follow visibility.
            TradeViewModel = tradeViewModelFactory.Create(_symbolContext, _targetTradingDataProvider, null, TapTradeMode.WithConfirmation, "blotter_Target", MobileStrings.TradingCentral);
            TradeViewModel.Activate();
        }

        /// <inheritdoc />
        public INavigationCommand ShowSettingsCommand { get; }

        /// <inheritdoc />
        public INavigationCommand ShowDetailsCommand { get; }

        /// <inheritdoc />
        public string Term { get; }

        /// <inheritdoc />
        public IImageViewModel ImageViewModel { get; }

        /// <inheritdoc />
        public string StoryTitle { get; }

        /// <inheritdoc />
        public ITargetTradeViewModel TradeViewModel { get; }

        /// <inheritdoc />
        public string StorySummary { get; }

        /// <inheritdoc />
        public bool IsInVisibleArea
        {
            get => _isInVisibleAreaField.Get();
            set => _isInVisibleAreaField.Set(value);
        }

        /// <summary>
        /// Example: scrolling the card into view sets true and subscribes; scrolling it out sets
        /// false and releases the subscription.
        /// </summary>
        private void OnIsInVisibleAreaChanged(bool latestValue)
        {
            if (latestValue)
            {
                TryToSubscribeToSymbol();
                return;
            }

            TryToUnsubscribeFromSymbol();
        }

        private void TryToSubscribeToSymbol()
        {
            if (_symbolContext == null)
            {
                return;
            }

            // Subscribes to just this one symbol by wrapping the context value in a single-element
            // array.
            _subscriptionToQuotes = _spotQuoteSubscriptionManager.SubscribeToSymbols(_symbolContext.Value.AsArray());
        }

        private void TryToUnsubscribeFromSymbol()
        {
            // The null-conditional call makes this a no-op when nothing is subscribed; clearing
            // the field makes a second call, such as from Dispose after the card has left view, do
            // nothing.
            _subscriptionToQuotes?.Unsubscribe();
            _subscriptionToQuotes = null;
        }

        private void ShowDetails()
        {
            // Each tap builds a new details view model from the same symbol and target contexts as
            // this card.
            var targetDetailsViewModel = _targetDetailsViewModelFactory.Create(_symbolContext, _targetContext);
            _navigationService.Push(targetDetailsViewModel);
        }

        private void ShowSettings()
        {
            // Navigates by type, so the alias settings screen is resolved by the navigation
            // service.
            _navigationService.Push(typeof(TradingCentralSymbolAliasesViewModel));
        }

        public void Dispose()
        {
            // The quote subscription is released first, then the objects this card created are
            // disposed.
            TryToUnsubscribeFromSymbol();
            _targetTradingDataProvider.Dispose();
            _targetContext.Dispose();
            _isInVisibleAreaField.Dispose();
            TradeViewModel?.Dispose();
            ImageViewModel.Dispose();
            ShowDetailsCommand.Dispose();
        }
    }
}
