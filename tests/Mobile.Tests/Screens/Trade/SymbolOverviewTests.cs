/*
 * Starts the whole app, waits for its first screen, and then pushes the affected-symbol list onto
 * the app's own navigation service, with data from a test container. Tapping the EURUSD row opens
 * the symbol overview, whose quote comes from a spot stub and whose orders and history tabs are
 * checked once their fragments have views. The click runs on the UI thread through the app's
 * dispatcher, and WaitFor polls for fragments because they appear later.
 */
using System.Linq;
using Android.Views;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview;
using Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols;
using Mobile.Tests.Domain;
using Mobile.Tests.Start;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Xunit;

namespace Mobile.Tests.Screens.Trade
{
    public class SymbolOverviewTests
    {
        // The server answers a subscription with the spot.
        private sealed class TestSpots : Mobile.Infrastructure.Server.Symbol.Quotes.ISpotQuoteReceiveClient, ISpotQuoteSubscriptionManager, ISubscription, ISpotQuote
        {
            public event System.Action<ISpotQuote> QuoteReceived;
            /// <summary>
            /// The quote is raised inside SubscribeToSymbols, before the subscription is returned,
            /// whatever symbols are asked for.
            /// </summary>
            public ISubscription SubscribeToSymbols(ISymbol[] symbols) { QuoteReceived?.Invoke(this); return this; }
            public void Unsubscribe() { }
            public string SymbolName => "EURUSD";
            /// <summary>
            /// Bid and Ask are the same 1.1002 quote, so the spot shown does not depend on which
            /// side the view reads.
            /// </summary>
            public Quote Bid => Ask;
            public Quote Ask => new Quote(1.1002m, new DigitsInfo(4, 1));
        }

        [Fact]
        public void TappingAnAffectedSymbolShowsItsQuoteAndTabs()
        {
            var (activity, _) = StartTests.Start();
            // The start shows the sign-in form first; the overview is pushed over it.
            StartTests.WaitFor(() => activity.ContentFrame.GetChildAt(0) as Mobile.Droid.miriNex.Views.CId.Solsato.SolsatoCIdLoginView);
            // eurusd is one result reused for both lookups: the list's, and the overview's after
            // the tap.
            var (app, symbols, eurusd) = (Resolver.Instance, new TestSymbolRepository(), new GetSymbolModelResult(new TestSymbol(null, null, Name: "EURUSD")));
            var nav = app.Resolve<INavigationService>();
            // The test container reuses the app's navigation and local time services, so pushes
            // from it reach the running activity.
            using var servers = ViewModels.Trade.TestContainer.Build(symbols, new TestSpots(), new Infrastructure.Trading.TestServer(), new History.HistoryTabViewTests.TestDealHistory(),
                nav, app.Resolve<Common.Domain.Time.ILocalTimeService>(), new History.FindAndAddSymbolTreeViewTests.TestWatchlist());
            var list = servers.Resolve<AffectedSymbolListViewModel>();
            list.Initialize(new[] { "EURUSD" });
            // Completing the first lookup before the push gives the list its row at once.
            symbols.Requests[0].Promise.RaiseCompleted(eurusd);
            nav.Push(list);
            var manager = activity.SupportFragmentManager;
            // Waits until the list fragment has a view with a Name row, then takes that row's
            // parent, the clickable item.
            var row = StartTests.WaitFor(() => manager.Fragments.OfType<AffectedSymbolListView>().SingleOrDefault()?.View?.FindViewById(Resource.Id.Name)?.Parent as View);
            // The click and the second lookup's completion run together on the UI thread, and Wait
            // blocks until both are done, so the overview gets its symbol.
            app.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => { row.PerformClick(); symbols.Requests[1].Promise.RaiseCompleted(eurusd); }).Wait();
            // Waits for four tab fragments with views, two of each kind, which the next line
            // confirms for the history tabs.
            var tabs = StartTests.WaitFor(() => manager.Fragments.Where(f => f is SymbolOrdersTabView or SymbolHistoryTabView && f.View != null).ToArray() is { Length: 4 } all ? all : null);
            Assert.Equal(2, tabs.OfType<SymbolHistoryTabView>().Count());
            // 1.1002 is the stub's quote shown as the current spot price.
            Assert.Equal("1.1002", manager.Fragments.OfType<SymbolOverviewView>().Single().View.FindViewById<Android.Widget.TextView>(Resource.Id.currentSpotPriceTextView).Text);
        }
    }
}
