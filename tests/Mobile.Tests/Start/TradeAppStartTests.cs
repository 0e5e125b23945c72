/*
 * Tests that a saved sign-in makes the app's startup handler open the trade app and that the trade
 * app's history tab opens its filter. The test marks auto-login in the app's persistence manager.
 * It then points Resolver.Instance at a container of test servers only while the handler's Start
 * runs on the main thread, and points it back before checking the UI. Dispose clears the saved
 * sign-in after each test.
 */
using System.Linq;
using Android.Widget;
using AndroidX.ViewPager2.Widget;
using Common.Domain.Account;
using Common.Domain.Async;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Time;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Tests.Infrastructure.Trading;
using Mobile.Tests.Screens.History;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.Tests.ViewModels.Trade;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Navigation;
using Xunit;
using static Mobile.Tests.Container.ExportsResolveTests;

namespace Mobile.Tests.Start
{
    /// <summary>
    /// xUnit calls Dispose after each test. OnAuthenticated with default arguments overwrites the
    /// saved sign-in, leaving IsAutoLoginNeededOnNextStart false.
    /// </summary>
    public class TradeAppStartTests : System.IDisposable
    {
        /// <summary>
        /// The saved sign-in stays on the device: the next start shows the sign-in form again.
        /// </summary>
        public void Dispose() => Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(new TokenAuthenticationArgs());

        /// <summary>
        /// With a sign-in saved, the start's handler opens the trade app; what the trading and CId
        /// servers feed it is the test's.
        /// </summary>
        [Fact]
        public void ASavedSignInOpensTheTradeAppWhoseHistoryTabOpensItsFilter()
        {
            var (activity, _) = StartTests.Start();
            // The start shows the sign-in form first; the test's start of the trade app comes after it.
            StartTests.WaitFor(() => activity.ContentFrame.GetChildAt(0) as Mobile.Droid.miriNex.Views.CId.Solsato.SolsatoCIdLoginView);
            // Keeps the app's resolver so it can be put back after the startup handler has run.
            var app = Resolver.Instance;
            // Saves a sign-in that asks for auto-login on the next start, which is what the
            // startup handler checks.
            app.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(new TokenAuthenticationArgs { IsAutoLoginNeededOnNextStart = true });
            // Empty<T> supplies EmptyStandIn.Create for T, for services that must be resolvable
            // but that the test does not drive.
            object Empty<T>() => EmptyStandIn.Create(typeof(T));
            // The app's own navigation and local time services go into the container, so the trade
            // app is pushed into the real activity. The account balance is 900.
            using var servers = TestContainer.Build(new TestServer(), new TestDialogs(), new HistoryTabViewTests.TestDealHistory(), app.Resolve<INavigationService>(),
                app.Resolve<ILocalTimeService>(), new TestCIdConnection { LoggedInUser = new TestUser("user@example.com", Name: "Ann Lee") }, Empty<ICIdCommunicator>(),
                Empty<IServerConnectionStatusProvider>(), Empty<ITraderAccountSwitchService>(), Empty<IOpenLiveAccountPageService>(), Empty<ITroubleshootingService>(),
                new Mobile.Tests.Screens.Main.BalanceLineTests.TestAccount { Balance = 900m });
            // Resolver.Instance points at the container only while Start runs on the main thread,
            // and the app's resolver is back before any UI check.
            Resolver.Instance = servers;
            MainThread.TaskFactory.StartNew(() => app.Resolve<IApplicationStartupHandler>().Start(null)).Wait();
            Resolver.Instance = app;

            var manager = activity.SupportFragmentManager;
            // Waits until four orders or history tab fragments have views. Two orders tabs and
            // pager position 1, asserted below, fit two tabs with one extra page at each end.
            var tabs = StartTests.WaitFor(() => manager.Fragments.Where(f => f is MainOrdersTabView or MainHistoryTabView && f.View != null).ToArray() is { Length: 4 } all ? all : null);
            // The empty dispatcher call drains UI work still queued, so the name and balance texts
            // are bound before they are read.
            app.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => { }).Wait();
            var view = manager.Fragments.OfType<TradeAppView>().Single().View;
            Assert.Equal((2, 1), (tabs.OfType<MainOrdersTabView>().Count(), view.FindViewById<ViewPager2>(Resource.Id.trade_app_tabs_pager).CurrentItem));
            // The balance is shown with two decimals, so 900m reads "900.00".
            Assert.Equal(("Ann Lee", "900.00"), (view.FindViewById<TextView>(Resource.Id.user_name_text).Text, view.FindViewById<TextView>(Resource.Id.balance_value).Text));

            tabs.OfType<MainHistoryTabView>().First().View.FindViewById(Resource.Id.history_tab_filter_button).PerformClick();
            Assert.NotNull(StartTests.WaitFor(() => manager.Fragments.OfType<HistoryFilterView>().FirstOrDefault()));
        }
    }
}
