/*
 * Tests the target card shown in the blotter. The test class plays the target, its story, the
 * quote subscription, navigation and the factories the card uses. Every factory returns the one
 * Screen, so the test can see whether the card activated its trade form and what it pushed. The
 * card subscribes to quotes for its symbol only while it is in the visible area and not disposed.
 * A card without a symbol gets no trade form and still opens its details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Blotter.Events;
using Common.Domain.Context;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Signals.Common;
using Core.Container;
using Mobile.Tests.Domain;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Symbols.Info;
using Xunit;

namespace Mobile.Tests.ViewModels.Trade
{
    /// <summary>
    /// The card's signal, quotes and navigation are the stand-ins here; the screens it opens are <see cref="Screen"/>.
    /// </summary>
    public class TargetCardTests : ITargetBlotterItem, ITradingCentralTarget, ITargetStory, ISpotQuoteSubscriptionManager, ISubscription,
        INavigationService, ITargetTradeViewModelFactory, ITradingCentralTargetTradingDataProviderFactory, IBlotterTargetDetailsViewModelFactory
    {
        /// <summary>
        /// Each symbol array the card subscribed to, in order.
        /// </summary>
        private readonly List<ISymbol[]> _subscribed = new List<ISymbol[]>();
        /// <summary>
        /// Everything pushed or navigated to; Close removes its view model again.
        /// </summary>
        private readonly List<object> _pushed = new List<object>();
        private readonly Screen _screen = new Screen();
        /// <summary>
        /// How many times a quote subscription was dropped.
        /// </summary>
        private int _unsubscribed;

        /// <summary>
        /// Set by a test before the card is built, and left null for a target without a symbol.
        /// </summary>
        public ISymbol SymbolModel { get; private set; }
        public ITradingCentralTarget TradingCentralTarget => this;
        public ITargetStory Story => this;
        public string ImageUrl => "chart.png";
        public TargetTerm Term => TargetTerm.MediumTerm;
        public string Title => "Title";
        public string Summary => "Summary";
        public bool IsRising => true;
        public decimal TargetPrice => 1.2m;
        public decimal StopPrice => 1.1m;
        public DateTime UtcTime => default;
        public void Unsubscribe() => _unsubscribed++;
        public void Push(IViewModel viewModel) => _pushed.Add(viewModel);
        public void Push(Type viewModelType) => _pushed.Add(viewModelType);
        public void Close(INavigatableViewModel viewModel) => _pushed.Remove(viewModel);
        public event Action BeforeNavigate;
        public void Navigate(IBackStackConfiguration backStackConfiguration) => _pushed.Add(backStackConfiguration);
        /// <summary>
        /// All three factory methods return the same Screen, as data provider, details view model
        /// or trade form.
        /// </summary>
        public ITargetTradingDataProvider Create(ITargetConstantContext<ITradingCentralTarget> targetContext) => _screen;
        public IViewModel Create(ISymbolContext symbolContext, ITargetConstantContext<ITradingCentralTarget> targetContext) => _screen;

        public ITargetTradeViewModel Create(ISymbolContext symbolContext, ITargetTradingDataProvider targetTradingDataProvider, Action onTraded,
                                            TapTradeMode tapTradeMode, string tag, string label) => _screen;

        /// <summary>
        /// Hands back the test itself as the subscription, so Unsubscribe is counted here.
        /// </summary>
        public ISubscription SubscribeToSymbols(ISymbol[] symbols)
        {
            _subscribed.Add(symbols);
            return this;
        }

        /// <summary>
        /// Registers this test and the Screen under all their interfaces, then builds the card for
        /// this target through the app's card factory.
        /// </summary>
        private ITargetCardContentViewModel CreateCard()
        {
            var resolver = TestContainer.Build(this, _screen);
            return resolver.Resolve<IFactory<ITargetBlotterItem, ITargetCardContentViewModel>>().Create(this);
        }

        [Fact]
        public void CardHoldsQuotesOnlyWhileShown()
        {
            SymbolModel = new TestSymbol(new TestAsset("EUR"), new TestAsset("USD"));
            var card = CreateCard();
            // Building the card activated its trade form, and the term is shown as text.
            Assert.True(_screen.IsActive);
            Assert.Equal("Medium term", card.Term);
            Assert.Empty(_subscribed);

            // Setting visible twice subscribes only once, to the one symbol.
            card.IsInVisibleArea = true;
            card.IsInVisibleArea = true;
            Assert.Same(SymbolModel, Assert.Single(_subscribed).Single());
            card.IsInVisibleArea = false;
            Assert.Equal(1, _unsubscribed);

            card.IsInVisibleArea = true;
            // Dispose drops the second subscription; later changes of visibility neither subscribe
            // nor unsubscribe again.
            card.Dispose();
            card.IsInVisibleArea = false;
            card.IsInVisibleArea = true;
            Assert.Equal(2, _subscribed.Count);
            Assert.Equal(2, _unsubscribed);
        }

        [Fact]
        public void CardWithoutSymbolHasNoTradeFormButOpensDetails()
        {
            var card = CreateCard();

            card.IsInVisibleArea = true;
            card.ShowDetailsCommand.Execute();

            // With no symbol there is no trade form and no subscription, and the details command
            // pushes the view model from the details factory, which is the Screen here.
            Assert.Null(card.TradeViewModel);
            Assert.Empty(_subscribed);
            Assert.Same(_screen, Assert.Single(_pushed));
        }

        public sealed class Screen : ITargetTradeViewModel, ITargetTradingDataProvider, IImageViewModel
        {
            /// <summary>
            /// Set by Activate so the test can see that the card activated its trade form.
            /// </summary>
            public bool IsActive;

            public event PropertyChangedEventHandler PropertyChanged;

            public void Activate() => IsActive = true;

            // The trade form's parts are not shown here.
            public ISizeViewModelWithDescription SizeViewModel => null;
            public TargetTradeProtectionsViewModel ProtectionsViewModel => null;
            public ISymbolQuotesViewModel QuotesViewModel => null;
            public bool? IsRising => null;
            public decimal? StopLossPrice => null;
            public decimal? TakeProfitPrice => null;
            public TapTradeMode TapTradeMode => TapTradeMode.Off;
            public IMobileCommand SellSingleTapCommand => null;
            public IMobileCommand SellDoubleTapCommand => null;
            public IMobileCommand BuySingleTapCommand => null;
            public IMobileCommand BuyDoubleTapCommand => null;
            public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel => null;

            public void Dispose()
            {
            }
        }
    }
}
