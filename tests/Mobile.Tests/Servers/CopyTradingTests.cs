/*
 * Drives the copy-trading screens of the signed-in app against an in-process Hub that serves the
 * sign-in, copy and trading servers from one ServerState loaded from servers.json. Each test signs
 * in through the form with keep-me-logged-in ticked, waits for the separate copy connection to
 * authenticate, then pushes a view model through the navigation service on the main thread. It
 * then polls the shown fragment or view until its rows arrive. The constructor points
 * MainApplication.ProxyPort at the hub before any start. Dispose forgets the kept sign-in, stops
 * the hub and restores the port, so the next test's start shows the sign-in form again.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Common.Domain.Async;
using Common.Domain.CId;
using Common.Domain.Copy.Accounts;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Connection.Copy;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.LocalizedStrings;
using Mobile.Tests.Screens.History;
using Mobile.Tests.Screens.Trade;
using Mobile.Tests.Start;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.Navigation;
using Servers;
using Xunit;

namespace Mobile.Tests.Servers
{
    /// <summary>
    /// The copy screens, opened by name in the signed-in app, on the copy-trading part of the
    /// servers' stand-in started in-process.
    /// </summary>
    public sealed class CopyTradingTests : IDisposable
    {
        /// <summary>
        /// One hub per test instance; port 0 lets it take a free port, read back through Port.
        /// </summary>
        private readonly Hub _hub;

        public CopyTradingTests()
        {
            // The three servers are given the same loaded state object.
            var state = ServerState.Load(Path.Combine(AppContext.BaseDirectory, "servers.json"));
            _hub = new Hub(0, new CIdServer(state), new CopyServer(state), new TradingServer(state));
            // Set before a test starts the app, so the app's connections reach this hub rather
            // than the shared one.
            MainApplication.ProxyPort = _hub.Port;
        }

        public void Dispose()
        {
            // Null clears the authentication that SignIn kept by ticking the checkbox; without it
            // the next start would sign in by itself and StartOnTheForm would wait for a form that
            // never shows.
            Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(null);
            _hub.Dispose();
            // Puts back the port that tests without their own hub use.
            MainApplication.ProxyPort = TestDataFolder.ProxyPort;
        }

        /// <summary>
        /// Signs in, kept for the next start, and waits for the copy link's own sign-in.
        /// </summary>
        private static MainActivity SignIn()
        {
            var (activity, form) = SignInTests.StartOnTheForm();
            SignInTests.Fill(form, "anna@example.com", "anna-pw");
            // Ticked so that the sign-in is kept, which is why Dispose has to forget it.
            form.FindViewById<CheckBox>(Resource.Id.keepMeLoggedInCheckBox).PerformClick();
            // The resolver from before login is held so the wait below can tell when a successful
            // sign-in has replaced Resolver.Instance with a new one.
            var app = Resolver.Instance;
            form.FindViewById<Button>(Resource.Id.loginButton).PerformClick();
            // The copy connection manager is taken only from the new resolver; while
            // Resolver.Instance is still the old one the lambda gives null and the wait goes on.
            var copy = StartTests.WaitFor(() => Resolver.Instance != app ? Resolver.Instance.Resolve<ICopyConnectionManager>() : null);
            // The copy link signs in on its own after the main sign-in, and its screens have no
            // data until its ConnectionState reaches Authenticated.
            Assert.NotNull(StartTests.WaitFor(() => copy.ConnectionState == CIdMainConnectionState.Authenticated ? copy : null));
            return activity;
        }

        /// <summary>
        /// Navigates to the view model on the main thread, as the app does, and gives its screen once
        /// shown.
        /// </summary>
        private static T Open<T>(MainActivity activity, Action<INavigationService> navigate) where T : class
        {
            // The push runs on the main thread and Wait blocks until it has run, so polling starts
            // only after navigation.
            MainThread.TaskFactory.StartNew(() => navigate(Resolver.Instance.Resolve<INavigationService>())).Wait();
            // Screens shown as fragments are found among fragments whose View exists; screens
            // added as plain views are found among the content frame's direct children. The double
            // cast lets T stay any class.
            return StartTests.WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<T>().FirstOrDefault(f => ((Fragment)(object)f).View != null)
                ?? Enumerable.Range(0, activity.ContentFrame.ChildCount).Select(activity.ContentFrame.GetChildAt).OfType<T>().FirstOrDefault());
        }

        /// <summary>
        /// Gives the row names in list order once exactly count names are shown; fewer or more rows
        /// give null and the wait goes on, e.g. Names(strategies, 3) waits for three.
        /// </summary>
        private static string[] Names(View list, int count) => StartTests.WaitFor(() =>
            OrderScreensTests.All<TextView>(list, Resource.Id.strategyProviderNameTextView).Select(v => v.Text).ToArray() is { } names && names.Length == count ? names : null);

        [Fact]
        public void AStrategyMadeAFavouriteShowsInTheFavouritesTab()
        {
            var activity = SignIn();
            // The filtered tab's row container is taken from the opened screen's view.
            var strategies = Open<FilteredStrategyProvidersTabView>(activity, n => n.Push(typeof(IFilteredStrategyProvidersTabViewModel))).View.FindViewById<ViewGroup>(Resource.Id.filteredStrategyProvidersListView);
            // Three strategies, in the order the loaded state gives them.
            Assert.Equal(new[] { "Gold Trend", "Euro Swing", "Golden Cross" }, Names(strategies, 3));

            // The list is laid out again as its rows arrive: the star is taken once it stands.
            StartTests.WaitFor(() => OrderScreensTests.All<ImageView>(strategies, Resource.Id.strategyProviderFavoriteImageView).FirstOrDefault()).PerformClick();

            // Pushed after the star's click, so the favourites list is loaded with the starred
            // strategy in it.
            var favorites = Open<FavoriteStrategyProvidersTabView>(activity, n => n.Push(typeof(IFavoriteStrategyProvidersTabViewModel))).View.FindViewById(Resource.Id.favoriteStrategyProvidersListView);
            // The starred strategy comes first, followed by one that the filtered list did not
            // show.
            Assert.Equal(new[] { "Gold Trend", "Silver Breakout" }, Names(favorites, 2));
            // The provider removed the other strategy: its row is covered.
            Assert.Equal(new[] { ViewStates.Gone, ViewStates.Visible }, OrderScreensTests.All<View>(favorites, Resource.Id.strategyProviderDeletedOverlay).Select(v => v.Visibility));
        }

        [Fact]
        public void TheAccountSelectorListsTheCopyAccountsUnderTheirBrokerAndTheDialogTheInvestments()
        {
            var activity = SignIn();
            var combo = Open<CopyAccountSelectorView>(activity, n => n.Push(typeof(IAccountSelectorViewModel)))
                .FindViewById<MaterialComboBoxWithMultipleLayouts>(Resource.Id.miriNex_CopyAccountSelectorView_AccountSelectorComboBox);
            // The combo shows the selected account's login once the copy accounts have loaded; the
            // click before that would open an empty popup.
            Assert.NotNull(StartTests.WaitFor(() => combo.FindViewById<TextView>(Resource.Id.miriNex_ParentAccountItemView_LoginTextView)?.Text == "5001" ? combo : null));

            // The click opens the popup whose rows are checked below.
            combo.PerformClick();

            var rows = AlertRowsTests.Popup(combo).ListView;
            // Rows are a broker header followed by its accounts, so each row's text is taken from
            // the broker id or, if it has none, from the account login id.
            Assert.Equal(new[] { "North", "5001", "5002" }, Enumerable.Range(0, rows.ChildCount).Select(rows.GetChildAt)
                .Select(r => (r.FindViewById<TextView>(Resource.Id.miriNex_BrokerItemView_BrokerNameWithPlantStatusTextView) ?? r.FindViewById<TextView>(Resource.Id.miriNex_ParentAccountItemView_LoginTextView)).Text));

            // The investment opened from the first of them, in the select-investment dialog.
            var dialog = Open<SelectInvestmentDialogFragment>(activity, n => n.Push(new SelectInvestmentDialogFragmentViewModel(n, Resolver.Instance.Resolve<ICopyAccountsService>(),
                Resolver.Instance.Resolve<IMoneyFormatter>(), _ => Task.CompletedTask)));
            // The first row of the dialog's list, waited for because the investments load after
            // the push.
            var investments = StartTests.WaitFor(() => dialog.View.FindViewById<ViewGroup>(Resource.Id.brokersList).GetChildAt(0));
            // The title formats the copy-trading account number into the localized string, and the
            // row also shows the parent login it belongs to.
            Assert.Equal((string.Format(MobileStrings.SelectInvestment_CopyTradingAccount_0_, "7001"), "5001"),
                (investments.FindViewById<TextView>(Resource.Id.titleTextView).Text, investments.FindViewById<TextView>(Resource.Id.accountLoginTextView).Text));
        }

        [Fact]
        public async Task AStrategysRoiChartShowsTheSeriesOfItsEquity()
        {
            SignIn();
            // Resolver.Instance is the scope created by the sign-in, used for both services below.
            var copy = Resolver.Instance;
            // Single makes the test fail unless exactly one provider comes back for the name.
            var strategy = (await copy.Resolve<IStrategyProvidersService>().GetStrategyProvidersAsync("Gold Trend", 0, 1, PublicCancellationToken.None)).Single();
            // The data source is created on the main thread and loads its series afterwards, which
            // is why the check below polls for four points.
            var chart = await MainThread.TaskFactory.StartNew(() => copy.Resolve<IFactory<IStrategyProvider, StrategyRoiPeriod, StrategyProviderRoiDataSource>>()
                .Create(strategy, StrategyRoiPeriod.Max));

            // The days' equity 1000, 1100, 1045 and 1210 over the first.
            Assert.Equal(new[] { 0, 10, 4.5, 21 }, StartTests.WaitFor(() => chart.Rois.Count == 4 ? chart.Rois.Select(r => Math.Round(r.RoiValueInPercent, 2)).ToArray() : null));
            // PeriodRoi over the Max period compares the last equity with the first: (1210 − 1000)
            // / 1000 = 21 percent, checked to 2 decimal places.
            Assert.Equal(21, chart.PeriodRoi.RoiValueInPercent, 2);
        }

        [Fact]
        public void AnAmountUnderTheCopyAccountsCurrencyUnitIsRefused()
        {
            SignIn();
            // Parent accounts load after sign-in, so the first one is waited for.
            var account = StartTests.WaitFor(() => Resolver.Instance.Resolve<ICopyAccountsService>().ParentAccounts.FirstOrDefault());

            // Cast to AddFundsViewModel to reach Errors.
            var addFunds = (AddFundsViewModel)Resolver.Instance.Resolve<IFactory<Common.Domain.Copy.Accounts.CopyParentAccount, IAddFundsViewModel>>().Create(account);
            // 0.001 is below 0.01, the smallest unit of the account's currency.
            addFunds.Amount = 0.001m;

            // The error is keyed by the property name and formats the minimum as 0.01.
            Assert.Equal(string.Format(MobileStrings.TheAmountMustBeEqualOrGreaterThan_0_, "0.01"), addFunds.Errors[nameof(addFunds.Amount)]);
        }
    }
}
