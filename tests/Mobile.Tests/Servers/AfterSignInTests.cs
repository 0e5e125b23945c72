/*
 * Signs a user in through the start form against servers run in-process behind a hub, then checks
 * what the app shows once the identity server has answered. That covers the navigation header with
 * its linked accounts, the manage-accounts pages, the residency question and licence agreement,
 * and the account activation screen. Each test gets server state loaded afresh from servers.json,
 * and the app is pointed at the hub's port only for that test. Most of what is checked arrives
 * asynchronously, so the helpers poll with StartTests.WaitFor and flush the UI thread with an
 * empty dispatched action.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Common.Domain.CId.ProfileManagement;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Account;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.AgreementConfirm;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.ProfileManagement;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Tests.Screens.History;
using Mobile.Tests.Start;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services.Navigation;
using Servers;
using Xunit;

namespace Mobile.Tests.Servers
{
    /// <summary>
    /// What the identity server feeds the app after a sign-in on the start's form: the menu's
    /// header and its pages, the start's prompts and the activation screen, against the servers'
    /// stand-in started in-process on a free port.
    /// </summary>
    public class AfterSignInTests : IDisposable
    {
        private readonly CIdServer _cId;
        private readonly Hub _hub;
        private readonly ServerState _state;

        public AfterSignInTests()
        {
            // Loaded for each test because xUnit makes a new instance per test, and tests change
            // this state, as the residency and activation tests do.
            _state = ServerState.Load(Path.Combine(AppContext.BaseDirectory, "servers.json"));
            _cId = new CIdServer(_state);
            // Port 0 lets the hub take a free port, which is read back through Port.
            _hub = new Hub(0, _cId, new TradingServer(_state));
            // The app connects through this port, so it must be set before any sign-in.
            MainApplication.ProxyPort = _hub.Port;
        }

        public void Dispose()
        {
            // Passes null to the login persistence manager before the hub stops, then puts the
            // proxy port back to the test data folder's value for the other tests.
            Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(null);
            _hub.Dispose();
            MainApplication.ProxyPort = TestDataFolder.ProxyPort;
        }

        /// <summary>
        /// Blocks until the action has run on the UI thread; the tests dispatch an empty action to
        /// wait for UI work queued before it, such as bindings.
        /// </summary>
        private static void OnUI(Action action) => Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(action).Wait();

        /// <summary>
        /// Polls until exactly one fragment of the type has a created view; SingleOrDefault throws
        /// if two match, so a screen shown twice fails the test.
        /// </summary>
        private static TFragment Shown<TFragment>(MainActivity activity) where TFragment : AndroidX.Fragment.App.Fragment =>
            StartTests.WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<TFragment>().SingleOrDefault(f => f.View != null));

        private static string Text(View parent, int id) => parent.FindViewById<TextView>(id).Text;

        /// <summary>
        /// Signs in on the start's form; the trade app that the sign-in opens is shown with its
        /// bindings made.
        /// </summary>
        private static (MainActivity, View) SignIn(string email, string password)
        {
            var (activity, form) = SignInTests.StartOnTheForm();
            SignInTests.Fill(form, email, password);
            form.FindViewById<Button>(Resource.Id.loginButton).PerformClick();
            // Waiting for the trade app shows that the sign-in succeeded, and the empty UI action
            // that follows lets its bindings finish.
            var tradeApp = Shown<TradeAppView>(activity);
            OnUI(() => { });
            return (activity, tradeApp.View);
        }

        [Fact]
        public void TheHeaderShowsTheUsersNameAndMiriNexIdAndTheLinkedAccountsAndItsLogoTheTroubleshootingPage()
        {
            var (_, tradeApp) = SignIn("anna@example.com", "anna-pw");
            var header = tradeApp.FindViewById<NavigationHeaderView>(Resource.Id.trade_app_navigation_header);
            var combo = header.FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.combo_box_mirinex_id);

            Assert.Equal(("Anna Berg", "1001"), (Text(header, Resource.Id.user_name_text), Text(header, Resource.Id.mirinex_id)));
            // The list comes from the server after the sign-in.
            StartTests.WaitFor(() => combo.ItemsSource?.Cast<object>().Count() == 2 && combo.SelectedItem != null ? combo : null);
            // Opening the combo box shows a popup whose list holds one row per linked account.
            OnUI(() => combo.PerformClick());
            var rows = AlertRowsTests.Popup(combo).ListView;
            // Rows are read from the popup's list in order, so the expected order of the accounts
            // matters.
            Assert.Equal(new[] { "5001", "5002" }, Enumerable.Range(0, rows.ChildCount).Select(i => Text(rows.GetChildAt(i), Resource.Id.linked_account_title)));

            // The logo opens a link, which is recorded in Context.OpenedUrls; the last entry is
            // the one just opened.
            OnUI(() => header.FindViewById(Resource.Id.logo_image).PerformClick());
            Assert.Equal("https://cbraltar3.platform.example/troubleshooting/", Context.OpenedUrls.Last());
        }

        [Fact]
        public void ManageAccountsOpensTheBrokersPagesAsTheUsersSettingsAllowAndTheTradingAccountsPage()
        {
            var (activity, tradeApp) = SignIn("anna@example.com", "anna-pw");
            // Every click goes through OnUI, so it runs on the UI thread and the call returns only
            // after its handler has.
            OnUI(() => tradeApp.FindViewById(Resource.Id.manage_accounts_text).PerformClick());
            var page = Shown<ElronexManageAccountsView>(activity).View;
            OnUI(() => { });
            // The live account button is captured before the broker page is opened; it stays
            // disabled until the user's settings arrive.
            var live = page.FindViewById<Button>(Resource.Id.open_live_account_button);

            OnUI(() => page.FindViewById<Button>(Resource.Id.open_my_elronex_button).PerformClick());
            Assert.Equal("https://ct.broker.example", Context.OpenedUrls.Last());
            // The user's settings allow a live account once the server has given them.
            Assert.NotNull(StartTests.WaitFor(() => live.Enabled ? live : null));
            OnUI(() => live.PerformClick());
            Assert.Equal("https://ct.broker.example/accounts/live/new", Context.OpenedUrls.Last());

            OnUI(() => page.FindViewById<Button>(Resource.Id.open_trading_accounts_button).PerformClick());
            // The trading accounts page opens as its own fragment, and its list is read only after
            // the UI thread has been flushed.
            var list = Shown<TradingAccountsView>(activity).View.FindViewById<ViewGroup>(Resource.Id.trading_accounts_list);
            OnUI(() => { });
            Assert.Equal(new[] { "5001", "5002" }, Enumerable.Range(0, list.ChildCount).Select(i => Text(list.GetChildAt(i), Resource.Id.linked_account_title)));
        }

        /// <summary>
        /// The server places the machine in the USA: the residency question comes first.
        /// </summary>
        [Fact]
        public void APendingEulaIsShownOnceAfterTheResidencyQuestionAndOnceAcceptedNotAgain()
        {
            // Set before sign-in so the server reports the machine as being in the USA, which puts
            // the residency question before the agreement.
            _state.MachineCountry = "US";
            var (activity, _) = SignIn("ben@example.com", "ben-pw");
            // The newest dialog showing on this activity is the residency question; no agreement
            // fragment exists yet.
            var residency = StartTests.WaitFor(() => Dialog.Shown.OfType<AlertDialog>().LastOrDefault(d => d.Context == activity && d.IsShowing));
            Assert.Null(activity.SupportFragmentManager.Fragments.OfType<EulaView>().SingleOrDefault());
            var notResident = residency.GetButton((int)DialogButtonType.Positive);
            Assert.Equal("I am not a US resident", notResident.Text);
            OnUI(() => notResident.PerformClick());

            var eula = Shown<EulaView>(activity);
            OnUI(() => { });
            Assert.Equal("Please read the end-user licence agreement at https://platform.example/eula/ and accept it to go on.", Text(eula.View, Resource.Id.eula_text));
            OnUI(() => eula.View.FindViewById(Resource.Id.eula_accept_button).PerformClick());
            // Accepting removes the agreement screen, whose View becomes null, and the server
            // state no longer lists the agreement as pending.
            Assert.NotNull(StartTests.WaitFor(() => eula.View == null ? eula : null));
            Assert.Empty(_state.FindUser("ben@example.com").PendingAgreements);

            // Signing in again starts a new activity, and waiting until the agreement repository
            // is ready means its check has run before the absence is asserted.
            var (again, _) = SignIn("ben@example.com", "ben-pw");
            Assert.NotNull(StartTests.WaitFor(() => Resolver.Instance.Resolve<Common.Domain.AgreementConfirmation.IAgreementConfirmationRepository>() is { IsReady: true } r ? r : null));
            OnUI(() => { });
            Assert.Empty(again.SupportFragmentManager.Fragments.OfType<EulaView>());
        }

        /// <summary>
        /// Opens the activation screen by name, once the user's verification profile has come.
        /// </summary>
        private static View ShowActivationScreen(MainActivity activity, string firstName)
        {
            // Waiting for the first name means the verification profile has loaded before the
            // screen opens and reads it.
            StartTests.WaitFor(() => Resolver.Instance.Resolve<IKycProfile>().FirstName == firstName ? firstName : null);
            // Activation fragments already present are recorded, so the one opened by this push is
            // told apart from an earlier one, as the second call in the same test needs.
            var shown = activity.SupportFragmentManager.Fragments.OfType<ActivateAccountView>().ToList();
            Resolver.Instance.Resolve<INavigationService>().Push(typeof(ActivateAccountViewModel));
            var screen = StartTests.WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<ActivateAccountView>().Except(shown).SingleOrDefault(f => f.View != null)).View;
            OnUI(() => { });
            return screen;
        }

        /// <summary>
        /// Rows of the property list are addressed by index; the tests use rows 2, 3 and 5.
        /// </summary>
        private static EditText Field(View screen, int row) =>
            screen.FindViewById<ViewGroup>(Resource.Id.propertiesListView).GetChildAt(row).FindViewById<EditText>(Resource.Id.row_value_edit);

        [Fact]
        public void TheActivationScreenSendsAConfirmationLinkAndSavesAKycEditThatTheNextReadReturns()
        {
            // Clearing the pending agreements keeps the licence screen from opening over the
            // activation screen.
            _state.FindUser("ben@example.com").PendingAgreements.Clear();
            var (activity, _) = SignIn("ben@example.com", "ben-pw");
            var screen = ShowActivationScreen(activity, "Ben");
            var send = screen.FindViewById<Button>(Resource.Id.sendConfirmationLinkButton);

            OnUI(() => send.PerformClick());
            Assert.NotNull(StartTests.WaitFor(() => send.Text == "Resend confirmation link" ? send : null));
            // Confirming on the server sends the confirmation to connected clients through the
            // hub's links, and the screen then shows it.
            _cId.ConfirmEmail("ben@example.com", _hub.Links);
            Assert.NotNull(StartTests.WaitFor(() => Text(screen, Resource.Id.informationTextView) == "Your e-mail ben@example.com is confirmed" ? screen : null));

            Field(screen, 2).Text = "2 Elm St";
            Field(screen, 3).Text = "Boston";
            Field(screen, 5).Text = "15551234";
            OnUI(() => screen.FindViewById(Resource.Id.saveButton).PerformClick());
            // Waiting for the city on the profile shows that the save has round-tripped before the
            // screen is reopened.
            StartTests.WaitFor(() => Resolver.Instance.Resolve<IKycProfile>().City == "Boston" ? screen : null);

            // A new activation screen reads the profile again, so its rows show the saved values.
            var next = ShowActivationScreen(activity, "Ben");
            Assert.Equal(("2 Elm St", "Boston"), (Field(next, 2).Text, Field(next, 3).Text));
        }

        [Fact]
        public void ABlankRequiredKycFieldShowsItsErrorAndTheProfileIsNotSent()
        {
            var (activity, _) = SignIn("anna@example.com", "anna-pw");
            var screen = ShowActivationScreen(activity, "Anna");

            // A single space counts as blank for a required field.
            Field(screen, 3).Text = " ";
            OnUI(() => screen.FindViewById(Resource.Id.saveButton).PerformClick());

            var error = screen.FindViewById<ViewGroup>(Resource.Id.propertiesListView).GetChildAt(3).FindViewById<TextView>(Resource.Id.row_error);
            Assert.Equal((ViewStates.Visible, "This field is required"), (error.Visibility, error.Text));
            // The city stored on the server is unchanged, so the profile was not sent.
            Assert.Equal("Berlin", _state.FindUser("anna@example.com").Kyc.City);
        }
    }
}
