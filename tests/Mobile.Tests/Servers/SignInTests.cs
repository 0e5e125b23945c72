using System;
using System.IO;
using System.Linq;
using Android.Widget;
using Common.Domain.Connection;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex;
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
            _hub = new Hub(0, new CIdServer(ServerState.Load(Path.Combine(AppContext.BaseDirectory, "servers.json"))));
            MainApplication.ProxyPort = _hub.Port;
        }

        /// <summary>
        /// A kept sign-in is forgotten, so that the next test's start shows the sign-in form.
        /// </summary>
        public void Dispose()
        {
            Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(null);
            _hub.Dispose();
            MainApplication.ProxyPort = 443;
        }

        internal static (MainActivity, SolsatoCIdLoginView) StartOnTheForm()
        {
            var (activity, _) = StartTests.Start();
            return (activity, StartTests.WaitFor(() => activity.ContentFrame.GetChildAt(0) as SolsatoCIdLoginView));
        }

        internal static void Fill(SolsatoCIdLoginView form, string email, string password)
        {
            form.FindViewById<Mobile.Droid.miriNex.Views.Controls.DecoratedEditTextWithCustomIcon>(Resource.Id.emailOrMiriNexIdEditText).EditText.Text = email;
            form.FindViewById<Mobile.Droid.miriNex.Views.Controls.DecoratedEditTextWithCustomIcon>(Resource.Id.passwordEditText).EditText.Text = password;
        }

        [Fact]
        public void ThePasswordSignInKeptWithKeepMeLoggedInOpensTheAppAndTheNextStartSignsInByItself()
        {
            var (_, form) = StartOnTheForm();
            Fill(form, "anna@example.com", "anna-pw");
            form.FindViewById<CheckBox>(Resource.Id.keepMeLoggedInCheckBox).PerformClick();
            form.FindViewById<Button>(Resource.Id.loginButton).PerformClick();

            var main = Resolver.Instance.Resolve<ICIdMainConnectionStatusProvider>();
            Assert.NotNull(StartTests.WaitFor(() => main.LoggedInUser));
            Assert.Equal(("anna@example.com", 1001L), (main.LoggedInUser.Email, main.LoggedInUser.UserId));
            Assert.True(Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().LastAuthentication.IsAutoLoginNeededOnNextStart);
        }
    }
}
