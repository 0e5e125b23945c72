using System;
using System.IO;
using System.Linq;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Tests.Screens.Trade;
using Mobile.Tests.Start;
using Servers;
using Xunit;

namespace Mobile.Tests.Servers
{
    /// <summary>
    /// The trade app and the order screens after a sign-in on the start's form, on the trading
    /// server's data: the servers' stand-in runs in-process on a free port.
    /// </summary>
    public class TradingTests : IDisposable
    {
        private readonly Hub _hub;

        public TradingTests()
        {
            var state = ServerState.Load(Path.Combine(AppContext.BaseDirectory, "servers.json"));
            _hub = new Hub(0, new CIdServer(state), new TradingServer(state));
            MainApplication.ProxyPort = _hub.Port;
        }

        public void Dispose()
        {
            Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(null);
            _hub.Dispose();
            MainApplication.ProxyPort = 443;
        }

        /// <summary>
        /// Signs in on the form and waits for the trade app to show the account's balance.
        /// </summary>
        internal static (MainActivity Activity, View TradeApp) SignIn(string email, string password, string balance)
        {
            var (activity, form) = SignInTests.StartOnTheForm();
            SignInTests.Fill(form, email, password);
            form.FindViewById<Button>(Resource.Id.loginButton).PerformClick();
            var tradeApp = StartTests.WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<TradeAppView>().FirstOrDefault()?.View);
            Assert.Equal(balance, StartTests.WaitFor(() => tradeApp.FindViewById<TextView>(Resource.Id.balance_value).Text is var text && text == balance ? text : null));
            return (activity, tradeApp);
        }

        private static string[] Texts(MainActivity activity, Type tab, int id) => activity.SupportFragmentManager.Fragments.Where(f => f.GetType() == tab && f.View != null)
            .SelectMany(f => OrderScreensTests.All<TextView>(f.View, id)).Select(t => t.Text).ToArray();

        [Fact]
        public void TheSignedInTradeAppShowsTheAccountsBalanceOrdersAndHistory()
        {
            var (activity, _) = SignIn("anna@example.com", "anna-pw", "10,000.00");

            Assert.Contains("EURUSD", StartTests.WaitFor(() => Texts(activity, typeof(MainOrdersTabView), Resource.Id.order_symbol_name) is { Length: > 0 } t ? t : null));
            Assert.Contains("EURUSD", StartTests.WaitFor(() => Texts(activity, typeof(MainHistoryTabView), Resource.Id.historyItem_symbol_textView) is { Length: > 0 } t ? t : null));
        }
    }
}
