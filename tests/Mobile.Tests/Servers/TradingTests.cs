/*
 * Signs in through the form against a Hub that hosts the sign-in and trading servers, built from
 * one loaded state, and checks the trade app and order screens. The tests cover the balance,
 * orders and history, a market buy and its commission, a pending order placed, amended and
 * cancelled, a refused order, the watchlist, the account switch and the minimum size. Screens the
 * test has no tap path to are opened by creating their view model and pushing it through the
 * navigation service. UI actions go through OnUI and checks poll with StartTests.WaitFor, because
 * quotes, orders and balances arrive from the server after each action. Dispose clears the kept
 * sign-in, stops the hub and restores the shared proxy port.
 */
using System;
using System.IO;
using System.Linq;
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using Common.Domain.Trading.Orders;
using Common.Domain.Watchlist;
using Core.Container;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Modify;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Tests.Screens.History;
using Mobile.Tests.Screens.Trade;
using Mobile.Tests.Start;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;
using Servers;
using Xunit;
using static Mobile.Tests.Screens.ScreenHost;

namespace Mobile.Tests.Servers
{
    /// <summary>
    /// The trade app and the order screens after a sign-in on the start's form, on the trading
    /// server's data: the servers' stand-in runs in-process on a free port. The screens that nothing
    /// opens are pushed by their view model, as the running app shows them.
    /// </summary>
    public class TradingTests : IDisposable
    {
        /// <summary>
        /// One hub per test instance, on a free port read back through Port.
        /// </summary>
        private readonly Hub _hub;

        public TradingTests()
        {
            var state = ServerState.Load(Path.Combine(AppContext.BaseDirectory, "servers.json"));
            // Both servers are given the same loaded state object; no copy server is hosted.
            _hub = new Hub(0, new CIdServer(state), new TradingServer(state));
            // Set before a test starts the app, so its connections reach this hub.
            MainApplication.ProxyPort = _hub.Port;
        }

        public void Dispose()
        {
            // Clears any kept sign-in so the next test's start shows the form.
            Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(null);
            _hub.Dispose();
            // Puts back the port that tests without their own hub use.
            MainApplication.ProxyPort = TestDataFolder.ProxyPort;
        }

        /// <summary>
        /// Signs in on the form and waits for the trade app to show the account's balance.
        /// </summary>
        private static MainActivity SignIn(string email, string password, string balance)
        {
            var (activity, form) = SignInTests.StartOnTheForm();
            SignInTests.Fill(form, email, password);
            form.FindViewById<Button>(Resource.Id.loginButton).PerformClick();
            // The balance is given as the screen formats it, e.g. "10,000.00", and its showing
            // marks the account's data as loaded.
            Assert.NotNull(WaitForText(() => Shown<TradeAppView>(activity), Resource.Id.balance_value, balance));
            return activity;
        }

        /// <summary>
        /// Gives the view of the first fragment of the type whose view has been created; fragments
        /// still without a view are skipped and the wait goes on.
        /// </summary>
        private static View Shown<TFragment>(MainActivity activity) where TFragment : AndroidX.Fragment.App.Fragment =>
            StartTests.WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<TFragment>().FirstOrDefault(f => f.View != null)?.View);

        /// <summary>
        /// The parent is a function, evaluated again on each poll, so a screen shown again while
        /// waiting, like the trade app after the overview closes, is found.
        /// </summary>
        private static TextView WaitForText(Func<View> parent, int id, string text) =>
            StartTests.WaitFor(() => parent()?.FindViewById<TextView>(id) is { } view && view.Text == text ? view : null);

        /// <summary>
        /// Reads the texts once, without waiting.
        /// </summary>
        private static string[] Texts(View parent, int id) => OrderScreensTests.All<TextView>(parent, id).Select(t => t.Text).ToArray();

        /// <summary>
        /// The overview of the symbol, as find-and-add opens it, once its first quote has come.
        /// </summary>
        private static (ISymbolOverviewViewModel, View) OpenOverview(MainActivity activity, string symbol)
        {
            // The view model is created, initialized and pushed on the UI thread; InitializeAsync
            // is not awaited, so the push happens at once and the quote arrives later.
            var overview = OnUI(() =>
            {
                var created = Resolver.Instance.Resolve<IFactory<ISymbolOverviewViewModel>>().Create();
                created.InitializeAsync(new SymbolOverviewViewModelParameters { SymbolName = symbol });
                Resolver.Instance.Resolve<INavigationService>().Push(created);
                return created;
            });
            var view = Shown<SymbolOverviewView>(activity);
            // An empty spot price means the first quote has not arrived, and trading before it
            // would fail.
            StartTests.WaitFor(() => string.IsNullOrEmpty(view.FindViewById<TextView>(Resource.Id.currentSpotPriceTextView).Text) ? null : view);
            return (overview, view);
        }

        /// <summary>
        /// Only the first size field under the given view is set.
        /// </summary>
        private static void TypeSize(View form, string size) =>
            OnUI(() => OrderScreensTests.All<SizeEditableBindableSpinner>(form, Resource.Id.size_value_editable_bindable_spinner).First().Text = size);

        private static void QuickBuy(View overview)
        {
            // The quick-buy button is taken once it is enabled; it stays disabled for an invalid
            // size, as the last test shows.
            var buy = StartTests.WaitFor(() => overview.FindViewById<View>(Resource.Id.quickTradeBuyButton) is { Enabled: true } button ? button : null);
            // The click goes to the trade button inside the quick-buy view.
            OnUI(() => buy.FindViewById<Button>(Resource.Id.tradeButton).PerformClick());
        }

        [Fact]
        public void TheSignedInTradeAppShowsTheAccountsBalanceOrdersAndHistory()
        {
            var activity = SignIn("anna@example.com", "anna-pw", "10,000.00");

            var tradeApp = Shown<TradeAppView>(activity);
            // Distinct must be exactly one price: every listed order stands at 1.07.
            Assert.NotNull(StartTests.WaitFor(() => Texts(tradeApp, Resource.Id.order_price).Distinct().ToArray() is ["1.07"] prices ? prices : null));
            // The history's distinct deal prices, in list order.
            Assert.NotNull(StartTests.WaitFor(() => Texts(tradeApp, Resource.Id.historyItem_price_textView).Distinct().ToArray() is ["1.0825", "1.08"] deals ? deals : null));
        }

        [Fact]
        public void AMarketOrderOnTheSymbolOverviewAppearsInItsHistoryAndTheCommissionMovesTheBalance()
        {
            var activity = SignIn("anna@example.com", "anna-pw", "10,000.00");
            var (viewModel, overview) = OpenOverview(activity, "EURUSD");

            // A size of 1000 is the symbol's minimum volume.
            TypeSize(overview, "1000");
            QuickBuy(overview);

            // The buy shows as a third row in the symbol's history.
            Assert.NotNull(StartTests.WaitFor(() => Texts(Shown<SymbolHistoryTabView>(activity), Resource.Id.historyItem_symbol_textView).Length == 3 ? overview : null));
            // Closing the overview brings the trade app back, where the balance is read.
            OnUI(() => Resolver.Instance.Resolve<INavigationService>().Close(viewModel));
            // 10,000.00 − 9,999.50 = 0.50, the commission taken on the buy.
            Assert.NotNull(WaitForText(() => Shown<TradeAppView>(activity), Resource.Id.balance_value, "9,999.50"));
        }

        [Fact]
        public void APendingOrderIsListedAmendedOnItsFormAndCancelledFromTheOrdersTab()
        {
            var activity = SignIn("anna@example.com", "anna-pw", "10,000.00");
            var (overview, view) = OpenOverview(activity, "EURUSD");
            var orders = Resolver.Instance.Resolve<IOrderRepository>();

            // Switches the trade widget to a limit order, showing the pending order form.
            OnUI(() => view.FindViewById<TextView>(Resource.Id.symbol_trade_widget_limit).PerformClick());
            TypeSize(view.FindViewById(Resource.Id.symbol_widget_trade_pending_order_view), "2000");
            // The price is set on the view model, not typed.
            overview.SymbolTradeWithInfoViewModel.PendingOrderViewModel.Price = 1.05m;
            // Place is taken once enabled, after both size and price are valid.
            var place = StartTests.WaitFor(() => view.FindViewById<Button>(Resource.Id.PlaceOrderButton) is { Enabled: true } button ? button : null);
            OnUI(() => place.PerformClick());
            // The placed order is found in the repository by its price of 1.05.
            var placed = StartTests.WaitFor(() => orders.Orders.FirstOrDefault(o => o.Price == 1.05m));
            Assert.Equal(2000m, placed.Volume);

            OnUI(() =>
            {
                // The modify form is built from the placed order and the overview's quotes view
                // model, then pushed.
                var form = Resolver.Instance.Resolve<IFactory<IOrder, ISymbolQuotesViewModel, ModifyPendingOrderViewModel>>()
                    .Create(placed, overview.SymbolTradeWithInfoViewModel.SymbolTradeHeaderViewModel.QuotesViewModel);
                Resolver.Instance.Resolve<INavigationService>().Push(form);
            });
            var modifyView = Shown<ModifyPendingOrderView>(activity);
            // The entry price is typed on the form.
            OnUI(() => modifyView.FindViewById<NumericControl>(Resource.Id.entryPriceValue).Text = "1.06");
            OnUI(() => modifyView.FindViewById<Button>(Resource.Id.modifyButton).PerformClick());
            // Same Id with the new price: the order was amended, not replaced by another.
            Assert.NotNull(StartTests.WaitFor(() => orders.Orders.FirstOrDefault(o => o.Id == placed.Id && o.Price == 1.06m)));

            // The form has closed on the answer; the trade app's orders tab lists the amended order.
            OnUI(() => Resolver.Instance.Resolve<INavigationService>().Close(overview));
            // The order's row is the parent of the price text reading 1.06.
            var row = StartTests.WaitFor(() => OrderScreensTests.All<TextView>(Shown<TradeAppView>(activity), Resource.Id.order_price).FirstOrDefault(t => t.Text == "1.06")?.Parent as View);
            OnUI(() => row.FindViewById<Button>(Resource.Id.order_cancel_button).PerformClick());
            // Only the order at 1.07 remains, the one the first test sees.
            Assert.NotNull(StartTests.WaitFor(() => orders.Orders is [{ Price: 1.07m }] ? orders : null));
        }

        [Fact]
        public void AnOrderThatTheAccountCannotCarryIsRefusedInTheNotificationPanel()
        {
            var activity = SignIn("anna@example.com", "anna-pw", "10,000.00");
            var (_, overview) = OpenOverview(activity, "EURUSD");

            // A size of 100,000,000 is far more than a 10,000.00 balance can carry.
            TypeSize(overview, "100000000");
            QuickBuy(overview);

            // Waits for the panel to be visible with a non-empty description.
            var refusal = StartTests.WaitFor(() => activity.NotificationPanel.Visibility == ViewStates.Visible
                && activity.NotificationPanel.FindViewById<TextView>(Resource.Id.notification_description)?.Text is { Length: > 0 } text ? text : null);
            // Only the phrase is checked, in any case.
            Assert.Contains("insufficient funds", refusal, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void ASymbolAddedInFindAndAddIsOnTheWatchlistOfTheNextLink()
        {
            var activity = SignIn("anna@example.com", "anna-pw", "10,000.00");
            OnUI(() => Resolver.Instance.Resolve<INavigationService>().Push(typeof(IFindAndAddSymbolTreeViewModel)));
            var findAndAdd = Shown<FindAndAddSymbolTreeView>(activity);
            // The filter text narrows the symbol tree.
            OnUI(() => findAndAdd.FindViewById<DecoratedEditText>(Resource.Id.find_and_add_symbol_tree_filter_edit).Text = "pound");
            // The first row of the filtered list, once it has rows.
            var row = StartTests.WaitFor(() => findAndAdd.FindViewById(Resource.Id.symbols_list_decorated_recycler_view) is ViewGroup list && list.ChildCount > 0 ? list.GetChildAt(0) : null);
            OnUI(() => row.FindViewById<View>(Resource.Id.symbol_navigate_checkbox_click_area).PerformClick());
            // Save is enabled only after the checkbox has changed the selection.
            var apply = StartTests.WaitFor(() => findAndAdd.FindViewById<View>(Resource.Id.find_and_add_symbol_tree_save_button) is { Enabled: true } button ? button : null);
            OnUI(() => apply.PerformClick());

            // A new link for the same account: the watchlist comes again from the server.
            var watchlist = Resolver.Instance.Resolve<ICurrentWatchlistRepository>();
            // The watchlist holding GBPUSD is kept as saved, to tell it apart from the one the
            // next link loads.
            var saved = StartTests.WaitFor(() => watchlist.Current?.Symbols.Contains("GBPUSD") == true ? watchlist.Current : null);
            // Switching to the account opens a new link.
            Resolver.Instance.Resolve<ITraderAccountSwitchService>().SwitchTo(5001);
            // A Current object different from saved was loaded again from the server; GBPUSD comes
            // after the two symbols already there.
            Assert.Equal(new[] { "EURUSD", "XAUUSD", "GBPUSD" }, StartTests.WaitFor(() => watchlist.Current is { } loaded && loaded != saved ? loaded.Symbols : null));
        }

        [Fact]
        public void PickingAnotherAccountInTheHeaderShowsItsBalance()
        {
            var activity = SignIn("anna@example.com", "anna-pw", "10,000.00");
            var combo = Shown<TradeAppView>(activity).FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.combo_box_mirinex_id);
            // The header is clicked only once an account is selected.
            StartTests.WaitFor(() => combo.SelectedItem);

            OnUI(() => combo.PerformClick());
            // The popup's second row is the other account.
            OnUI(() => AlertRowsTests.Popup(combo).ListView.GetChildAt(1).PerformClick());

            // The other account's balance, from the loaded state.
            Assert.NotNull(WaitForText(() => Shown<TradeAppView>(activity), Resource.Id.balance_value, "2,500.00"));
        }

        [Fact]
        public void ASizeUnderTheSymbolsMinimumVolumeIsReportedAndCannotBeTraded()
        {
            var activity = SignIn("anna@example.com", "anna-pw", "10,000.00");
            var (_, overview) = OpenOverview(activity, "EURUSD");

            // 500 is below the symbol's minimum volume of 1000.
            TypeSize(overview, "500");

            var size = OrderScreensTests.All<SizeEditableBindableSpinner>(overview, Resource.Id.size_value_editable_bindable_spinner).First();
            // The error is on the size field itself.
            Assert.Equal("The amount must be equal or greater than 1000", StartTests.WaitFor(() => size.Error));
            // The buy stays disabled while the size is under the minimum.
            Assert.False(overview.FindViewById<View>(Resource.Id.quickTradeBuyButton).Enabled);
        }
    }
}
