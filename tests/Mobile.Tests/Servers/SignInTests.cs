/*
 * Tests the sign-in form against a Hub that hosts only the sign-in server, loaded from
 * servers.json. They cover a password sign-in kept for the next start, account creation, password
 * reset, Google and Facebook sign-in, and the server's refusals. StartOnTheForm, Fill, Tap and
 * SignedInEmail are also used by the other server test classes to get past the form before their
 * own screens. Each test's start must find the sign-in form, so Dispose forgets any kept sign-in
 * and restores the proxy port.
 */
using System;
using System.IO;
using System.Linq;
using Android.Widget;
using Common.Domain.Connection;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Droid.miriNex.Views.CId.Solsato;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Tests.Start;
using Servers;
using Xunit;

namespace Mobile.Tests.Servers
{
    /// <summary>
    /// The sign-in form's paths through the app's start against the servers' stand-in, started
    /// in-process on a free port.
    /// </summary>
    public class SignInTests : IDisposable
    {
        private readonly Hub _hub;

        public SignInTests()
        {
            // Only the sign-in server is hosted, so nothing past sign-in reaches a server here.
            _hub = new Hub(0, new CIdServer(ServerState.Load(Path.Combine(AppContext.BaseDirectory, "servers.json"))));
            // Set before a test starts the app, so its sign-in requests reach this hub.
            MainApplication.ProxyPort = _hub.Port;
        }

        /// <summary>
        /// A kept sign-in is forgotten, so that the next test's start shows the sign-in form.
        /// </summary>
        public void Dispose()
        {
            Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(null);
            _hub.Dispose();
            // Puts back the port that tests without their own hub use.
            MainApplication.ProxyPort = TestDataFolder.ProxyPort;
        }

        /// <summary>
        /// Starts the app and waits until the content frame's first child is the sign-in form; if a
        /// kept sign-in lets the start skip the form, this wait finds nothing.
        /// </summary>
        internal static (MainActivity, SolsatoCIdLoginView) StartOnTheForm()
        {
            var (activity, _) = StartTests.Start();
            return (activity, StartTests.WaitFor(() => activity.ContentFrame.GetChildAt(0) as SolsatoCIdLoginView));
        }

        internal static void Fill(SolsatoCIdLoginView form, string email, string password)
        {
            // The text is set on the inner EditText of each decorated field, with no typing.
            form.FindViewById<Mobile.Droid.miriNex.Views.Controls.DecoratedEditTextWithCustomIcon>(Resource.Id.emailOrMiriNexIdEditText).EditText.Text = email;
            form.FindViewById<Mobile.Droid.miriNex.Views.Controls.DecoratedEditTextWithCustomIcon>(Resource.Id.passwordEditText).EditText.Text = password;
        }

        /// <summary>
        /// Returns the form so taps can be nested: Tap(Tap(form, box), login) ticks the box before
        /// logging in.
        /// </summary>
        internal static SolsatoCIdLoginView Tap(SolsatoCIdLoginView form, int id)
        {
            form.FindViewById<Android.Views.View>(id).PerformClick();
            return form;
        }

        /// <summary>
        /// Waits until the main connection reports a logged-in user and gives that user's e-mail; a
        /// null from the wait gives null.
        /// </summary>
        internal static string SignedInEmail() => StartTests.WaitFor(() => Resolver.Instance.Resolve<ICIdMainConnectionStatusProvider>().LoggedInUser)?.Email;

        [Fact]
        public void ThePasswordSignInKeptWithKeepMeLoggedInOpensTheAppAndTheNextStartSignsInByItself()
        {
            var (activity, form) = StartOnTheForm();
            Fill(form, "anna@example.com", "anna-pw");
            // The box is ticked first, so the login is kept for the next start.
            Tap(Tap(form, Resource.Id.keepMeLoggedInCheckBox), Resource.Id.loginButton);

            var main = Resolver.Instance.Resolve<ICIdMainConnectionStatusProvider>();
            Assert.Equal("anna@example.com", SignedInEmail());
            // The user id comes from the loaded server state.
            Assert.Equal(1001L, main.LoggedInUser.UserId);
            // The kept authentication is taken before the restart, to compare tokens afterwards.
            var kept = Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().LastAuthentication;
            Assert.True(kept.IsAutoLoginNeededOnNextStart);
            // The trade app is shown once the sign-in is done.
            Assert.NotNull(StartTests.WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<TradeAppView>().FirstOrDefault()));

            // The next start signs in with the kept tokens, and keeps the new ones it is given.
            var (next, _) = StartTests.Start();
            Assert.Equal("anna@example.com", SignedInEmail());
            // A different token shows that the restart signed in with the kept one and saved the
            // one the server gave back.
            Assert.NotEqual(kept.AuthToken, Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().LastAuthentication.AuthToken);
            // The restart does not show the form.
            Assert.IsNotType<SolsatoCIdLoginView>(next.ContentFrame.GetChildAt(0));
        }

        [Fact]
        public void ANewAccountIsSignedInAndAKnownEmailGetsAPasswordReset()
        {
            var (_, form) = StartOnTheForm();
            Fill(form, "new@example.com", "new-pw");
            // The create-account link signs the new user in directly, as user 1003.
            Tap(form, Resource.Id.createANewAccountHyperlink);
            Assert.Equal(("new@example.com", 1003L), (SignedInEmail(), Resolver.Instance.Resolve<ICIdMainConnectionStatusProvider>().LoggedInUser.UserId));

            (_, form) = StartOnTheForm();
            // The password is left empty; the reset link uses the e-mail field.
            Fill(form, "ben@example.com", "");
            Tap(form, Resource.Id.forgotPasswordHyperlink);
            // The last alert shown in the form's context is the reset message.
            var dialog = StartTests.WaitFor(() => Android.App.Dialog.Shown.OfType<Android.App.AlertDialog>().LastOrDefault(d => d.Context == form.Context));
            // The message is read as the second child of the positive button's parent, which
            // depends on the alert's layout.
            var texts = (Android.Views.ViewGroup)dialog.GetButton((int)Android.Content.DialogButtonType.Positive).Parent;
            Assert.Equal("A password reset e-mail has been sent to ben@example.com.", ((TextView)texts.GetChildAt(1)).Text);
        }

        [Theory]
        [InlineData(Resource.Id.loginWithGoogleOn21Api)]
        [InlineData(Resource.Id.loginWithFacebookOn21Api)]
        public void TheDevicesGoogleOrFacebookAccountSignsInItsUser(int button)
        {
            // Both accounts are set for every case, so either button finds an account for the same
            // e-mail.
            Android.Gms.Auth.Api.SignIn.GoogleSignIn.DeviceAccount = new Android.Gms.Auth.Api.SignIn.GoogleSignInAccount("ben@example.com");
            Xamarin.Facebook.AccessToken.CurrentAccessToken = new Xamarin.Facebook.AccessToken("ben@example.com");
            try
            {
                var (_, form) = StartOnTheForm();
                Tap(form, button);
                Assert.Equal("ben@example.com", SignedInEmail());
            }
            finally
            {
                // Both values are static and would outlive the test, so they are cleared even when
                // an assertion fails.
                Android.Gms.Auth.Api.SignIn.GoogleSignIn.DeviceAccount = null;
                Xamarin.Facebook.AccessToken.CurrentAccessToken = null;
            }
        }

        /// <summary>
        /// Each refusal shows the server's message under the e-mail field; a kept sign-in that the
        /// server refuses is forgotten, and the start shows the form.
        /// </summary>
        [Fact]
        public void TheServersRefusalsShowInTheFormAndARefusedKeptSignInIsForgotten()
        {
            var (_, form) = StartOnTheForm();
            var email = form.FindViewById<Mobile.Droid.miriNex.Views.Controls.DecoratedEditTextWithCustomIcon>(Resource.Id.emailOrMiriNexIdEditText);
            // Taps the button, waits for the e-mail field's error, then clears it on the UI thread
            // so that the next refusal's wait cannot return the old message.
            string Refusal(int button)
            {
                Tap(form, button);
                var error = StartTests.WaitFor(() => email.Error);
                Resolver.Instance.Resolve<Core.Framework.Extension.Threading.IUIThreadDispatcher>().ExecuteAsync(() => email.Error = null).Wait();
                return error;
            }

            // A wrong password is refused at login, and the same known e-mail is refused for
            // account creation.
            Fill(form, "anna@example.com", "wrong");
            Assert.Equal("The e-mail, miriNex ID or password is wrong.", Refusal(Resource.Id.loginButton));
            Assert.Equal("An account with this e-mail already exists.", Refusal(Resource.Id.createANewAccountHyperlink));
            // An unknown e-mail is refused for a password reset.
            Fill(form, "nobody@example.com", "");
            Assert.Equal("There is no account with this e-mail.", Refusal(Resource.Id.forgotPasswordHyperlink));
            // None of the refusals signed anyone in.
            Assert.Null(Resolver.Instance.Resolve<ICIdMainConnectionStatusProvider>().LoggedInUser);

            // A kept sign-in with a token the server refuses, saved as a sign-in would save it.
            Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(new Common.Domain.CId.Authentication.TokenAuthenticationArgs { AuthToken = "stale", IsAutoLoginNeededOnNextStart = true });
            // The start falls back to the form after the refusal.
            Assert.NotNull(StartOnTheForm().Item2);
            // The refused kept sign-in has been cleared.
            Assert.Null(Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().LastAuthentication);
        }
    }
}
