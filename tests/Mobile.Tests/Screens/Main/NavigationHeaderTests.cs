/*
 * Builds the navigation header over a test identity connection, a linked-accounts repository fed a
 * canned trader account list, and a stub trading server that switches accounts at once. It checks
 * the header's user details and the account shown in the combo box. It then picks the second
 * account from the popup and checks that the server switched and the combo followed. Finally it
 * taps manage accounts and checks that exactly one navigation, to the manage-accounts view model,
 * happens.
 */
using Android.Widget;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connection.CId.Linking;
using Mobile.Infrastructure.Server.Translators;
using Mobile.Tests.Domain;
using Mobile.Tests.Infrastructure.Connection;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.Tests.ViewModels.Trade;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.CreateAccount.Live;
using Xunit;

namespace Mobile.Tests.Screens.Main
{
    public class NavigationHeaderTests
    {
        /// <summary>
        /// The trading server's connection: logs in with the account switched to at once.
        /// </summary>
        private sealed class TestServer : TestReadyStatus, IServerConnectionStatusProvider, ITraderAccountSwitchService
        {
            public ITradingAccountInfo CurrentTraderAccount { get; set; }
            /// <summary>
            /// SwitchTo replaces the current account and marks the connection ready in one step, so
            /// the switch looks complete as soon as it is asked for.
            /// </summary>
            public void SwitchTo(long traderLogin) { CurrentTraderAccount = new TestAccount { TraderLogin = traderLogin, GroupId = 1 }; IsReady = true; }
        }

        [Fact]
        public void PickedAccountIsSwitchedToAndManageAccountsOpens()
        {
            var activity = ScreenHost.Resumed<Android.App.Activity>();
            var cId = new TestCIdConnection { LoggedInUser = new TestUser("user@example.com", 1234567, "Ann Lee"), IsReady = true };
            // The response lists two linked accounts; the first matches the server's current
            // account, so the combo starts on 1001.
            var list = new ProtoCHCtidTraderAccountListRes { CtidTraderAccount = { new ProtoCHCtidTraderAccount { TraderLogin = 1001 }, new ProtoCHCtidTraderAccount { TraderLogin = 1002 } } };
            var communicator = ConnectionTests.StandIn.Create<ICIdCommunicator>("SendRequestAsPromise", new Promise<PromiseResultWithResponse>(new PromiseResultWithResponse(list, null)));
            var server = new TestServer { CurrentTraderAccount = new TestAccount { TraderLogin = 1001, GroupId = 1 }, IsReady = true };
            var navigation = new TestNavigation();
            var view = new NavigationHeaderView(activity, null);
            activity.SetContentView(view);
            // server is passed twice, as status provider and as switch service, so a switch the
            // selector asks for shows up in the same object it reads status from.
            view.DataContext = new NavigationHeaderViewModel(
                new LinkedAccountsSelectorViewModel(new LinkedAccountsRepository(communicator, new CIdTraderAccountTranslator(), cId), server, server),
                new CurrentCIdDetailsViewModel(cId), new NavigationCommandFactory(navigation),
                ExportsResolveTestsStandIn<IOpenLiveAccountPageService>(), ExportsResolveTestsStandIn<ITroubleshootingService>());
            var combo = view.FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.combo_box_mirinex_id);
            string Text(Android.Views.View parent, int id) => parent.FindViewById<TextView>(id).Text;

            Assert.Equal(("miriNex ID", "1234567", "Ann Lee", "1001"),
                (Text(view, Resource.Id.header_text), Text(view, Resource.Id.mirinex_id), Text(view, Resource.Id.user_name_text), Text(combo, Resource.Id.linked_account_title)));

            combo.PerformClick();
            // Popup comes from another test class. Row 1 of the popup's list is the second
            // account, 1002.
            var popup = History.AlertRowsTests.Popup(combo);
            Assert.Equal("1002", Text(popup.ListView.GetChildAt(1), Resource.Id.linked_account_title));
            // Clicking the row switches through the server stub, updates the combo and closes the
            // popup, which the three assertions below check.
            popup.ListView.GetChildAt(1).PerformClick();

            Assert.Equal(1002, server.CurrentTraderAccount.TraderLogin);
            Assert.Equal("1002", Text(combo, Resource.Id.linked_account_title));
            Assert.False(popup.IsShowing);

            view.FindViewById(Resource.Id.manage_accounts_text).PerformClick();
            // Assert.Single also fails if the click navigated more than once.
            Assert.Equal(typeof(ElronexManageAccountsViewModel), Assert.Single(navigation.Calls));
        }

        private static T ExportsResolveTestsStandIn<T>() => Container.ExportsResolveTests.EmptyStandIn.Create<T, Container.ExportsResolveTests.EmptyStandIn>();
    }
}
