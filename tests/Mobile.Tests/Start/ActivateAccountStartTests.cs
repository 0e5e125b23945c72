/*
 * Checks that a start with a kept sign-in and an unfinished document upload opens the account
 * activation screen, with its e-mail confirmation and editable profile sections. The test first
 * starts on the sign-in form, then replaces Resolver.Instance with a child lifetime scope that
 * registers the identity-side services. It saves the sign-in and the upload flag and runs the main
 * bootstrapper's start again. Dispose saves empty authentication args, so the next test's start
 * shows the form.
 */
using System.Linq;
using Android.Views;
using Android.Widget;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.ProfileManagement;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.CId.Solsato;
using Mobile.Droid.miriNex.Views.ProfileManagement;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Sections.Final.Persistence;
using Xunit;
using static Mobile.Tests.Container.ExportsResolveTests;

namespace Mobile.Tests.Start
{
    /// <summary>
    /// Runs no hub; the identity services are registered by the test itself.
    /// </summary>
    public class ActivateAccountStartTests : System.IDisposable
    {
        /// <summary>
        /// The saved sign-in stays on the device: the next start shows the sign-in form again.
        /// </summary>
        public void Dispose() => Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(new TokenAuthenticationArgs());

        [Fact]
        public void ASavedSignInWithAnUploadCutOffOpensTheActivationScreenWithBothSections()
        {
            var (activity, _) = StartTests.Start();
            // Waits for the first start to finish on the form before the resolver is replaced.
            StartTests.WaitFor(() => activity.ContentFrame.GetChildAt(0) as SolsatoCIdLoginView);
            // The identity server's side (not in the build): the user, the KYC profile, the services.
            Resolver.Instance = Resolver.Instance.BeginLifetimeScope(b =>
            {
                // The e-mail given here is what the confirmation text must show.
                b.RegisterInstance<ICIdEmailValueSourceFactory>(new CIdEmailValueSourceFactory(new TestCIdConnection { LoggedInUser = new TestUser("user@example.com") }));
                // The first name given here is what the first property row must show.
                b.RegisterInstance<IKycProfile>(new KycProfile("Anna", "Lee", "1 Main St", "Limassol", "3035", "123456", null, 7, default));
                // Registered so that the activation screen's dependencies resolve.
                b.RegisterInstance((IEmailConfirmationService)EmptyStandIn.Create(typeof(IEmailConfirmationService)));
                b.RegisterInstance((IKycProfileUpdateService)EmptyStandIn.Create(typeof(IKycProfileUpdateService)));
            });
            // Saved as a sign-in and a document upload save them; the start clears the upload's flag itself.
            Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(new TokenAuthenticationArgs { AuthToken = "a", IsAutoLoginNeededOnNextStart = true });
            // Marks a document upload as started.
            Resolver.Instance.Resolve<IKycProfileDocumentCommandStorage>().IsGetPhotoStarted = true;

            // Runs the start again in the new scope with the kept sign-in and flag.
            Resolver.Instance.Resolve<IMainBootstrapperInitializationStrategy>().StartInitialization();

            // SingleOrDefault fails if more than one activation screen has a view.
            var screen = StartTests.WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<ActivateAccountView>().SingleOrDefault(f => f.View != null)).View;
            // The bindings are made on the UI thread once the view exists.
            Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => { }).Wait();
            var email = screen.FindViewById<EmailConfirmationView>(Resource.Id.emailConfirmationView);
            var section = screen.FindViewById<ActivateAccountEditableSectionView>(Resource.Id.editableSectionView);
            // The confirmation text is formatted with the signed-in user's e-mail.
            Assert.Equal("Please confirm your e-mail user@example.com", email.FindViewById<TextView>(Resource.Id.informationTextView).Text);
            // The first property row's value comes from the registered profile.
            Assert.Equal("Anna", section.FindViewById<ViewGroup>(Resource.Id.propertiesListView).GetChildAt(0).FindViewById<EditText>(Resource.Id.row_value_edit).Text);
        }
    }
}
