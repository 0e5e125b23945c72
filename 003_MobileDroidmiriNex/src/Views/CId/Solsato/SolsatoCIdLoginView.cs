/*
 * Builds the sign-in form view: an email-or-ID field, a password field, a keep-me-logged-in
 * checkbox, a login button and links for creating an account and resetting a password, all bound
 * to the view model's properties and commands. Google and Facebook sign-in buttons come in two
 * variants, a plain Button and a DrawableImageAndTextButton. Each variant is null-checked because
 * FindViewById returns null when the inflated layout lacks that id. Every child view is looked up
 * through FindViewById each time it is used rather than held in a field.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId.Solsato;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.CId.Solsato
{
    /// <summary>
    /// Gives the class its Java-side name, which layout XML or Android uses to create this view.
    /// </summary>
    [Register("mirinex.SolsatoCIdLoginView")]
    public class SolsatoCIdLoginView : BindableView<SolsatoCIdLoginView, ISolsatoCIdLoginViewModel>
    {
        /// <summary>
        /// For creating the view from code; it passes a null attribute set to the base.
        /// </summary>
        public SolsatoCIdLoginView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// For inflation from XML, where Android supplies the attributes; the attribute set may be
        /// null.
        /// </summary>
        public SolsatoCIdLoginView(Context context, [CanBeNull] IAttributeSet attributeSet) : base(context,
            attributeSet)
        {
        }

        /// <summary>
        /// The base view inflates this layout, and the ids used by the lookup properties below must
        /// exist in it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_solsato_mirinex_id_login;

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<SolsatoCIdLoginView, ISolsatoCIdLoginViewModel> bindingSet)
        {
            // The base bindings are created first, and the form bindings are added to the same
            // set.
            base.CreateBindings(bindingSet);

            // Both input fields go through the same validation-aware text binding.
            bindingSet.BindTextWithValidation(EmailOrMiriNexIdDecoratedEditText, model => model.EmailOrCtid);
            bindingSet.BindTextWithValidation(PasswordDecoratedEditText, model => model.Password);

            bindingSet.BindChecked(KeepMeLoggedInCheckBox, model => model.IsKeepMeLoggedInSelected);

            // Each button's click runs the command, and its enabled state follows that command.
            bindingSet.BindClickAndEnability(LoginButton, vm => vm.LoginCommand);
            bindingSet.BindClickAndEnability(CreateANewAccountHyperlinkView, vm => vm.ShowHubCreateAccountViewCommand);
            
            // The social buttons come in two variants, and a layout may hold only some of them; an
            // absent one is null and is skipped, while every present one is bound to the same
            // command.
            if (LoginWithGoogleButtonOn21Api != null)
                bindingSet.BindClickAndEnability(LoginWithGoogleButtonOn21Api, vm => vm.LoginWithGoogleCommand);
            if (LoginWithGoogleButtonOn19Api != null)
                bindingSet.BindClickAndEnability(LoginWithGoogleButtonOn19Api, vm => vm.LoginWithGoogleCommand);

            if (LoginWithFacebookButtonOn21Api != null)
                bindingSet.BindClickAndEnability(LoginWithFacebookButtonOn21Api, vm => vm.LoginWithFacebookCommand);
            if (LoginWithFacebookButtonOn19Api != null)
                bindingSet.BindClickAndEnability(LoginWithFacebookButtonOn19Api, vm => vm.LoginWithFacebookCommand);

            bindingSet.BindClickAndEnability(ForgotPasswordHyperlink, vm => vm.ForgotPasswordCommand);
        }

        protected override void Localize()
        {
            // Base texts are set first; the lines below then write this form's labels from the
            // localized strings.
            base.Localize();

            EmailOrMiriNexIdDecoratedEditText.Hint = MobileStrings.CTID_EnterYourEmailOrCTID;
            CreateANewAccountHyperlinkView.Text = MobileStrings.CreateAccount;
            PasswordDecoratedEditText.Hint = MobileStrings.CTID_EnterYourPassword;
            KeepMeLoggedInCheckBox.Text = MobileStrings.KeepMeLoggedIn;
            LoginButton.Text = MobileStrings.Log_In;
            OrContinueWithTextView.Text = MobileStrings.CTID_OrContinueWith;

            // Brand names are set as fixed text rather than from localized strings, with the same
            // null checks used when binding.
            if (LoginWithGoogleButtonOn21Api != null)
                LoginWithGoogleButtonOn21Api.Text = "Google";
            if (LoginWithGoogleButtonOn19Api != null)
                LoginWithGoogleButtonOn19Api.Text = "Google";

            if (LoginWithFacebookButtonOn21Api != null)
                LoginWithFacebookButtonOn21Api.Text = "Facebook";
            if (LoginWithFacebookButtonOn19Api != null)
                LoginWithFacebookButtonOn19Api.Text = "Facebook";

            ForgotPasswordHyperlink.Text = MobileStrings.ForgotPassword;
        }

        /// <summary>
        /// An expression-bodied lookup, so each read searches the view tree again and returns null
        /// if the id is not in the inflated layout.
        /// </summary>
        private DecoratedEditTextWithCustomIcon EmailOrMiriNexIdDecoratedEditText =>
            FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.emailOrMiriNexIdEditText);

        private DecoratedEditTextWithCustomIcon PasswordDecoratedEditText =>
            FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.passwordEditText);

        /// <summary>
        /// The On21Api buttons are plain Buttons and the On19Api ones are
        /// DrawableImageAndTextButtons; a layout may lack either kind, which is why their callers
        /// check for null.
        /// </summary>
        private Button LoginWithFacebookButtonOn21Api => FindViewById<Button>(Resource.Id.loginWithFacebookOn21Api);

        private Button LoginWithGoogleButtonOn21Api => FindViewById<Button>(Resource.Id.loginWithGoogleOn21Api);

        private DrawableImageAndTextButton LoginWithFacebookButtonOn19Api =>
            FindViewById<DrawableImageAndTextButton>(Resource.Id.loginWithFacebookOn19Api);

        private DrawableImageAndTextButton LoginWithGoogleButtonOn19Api =>
            FindViewById<DrawableImageAndTextButton>(Resource.Id.loginWithGoogleOn19Api);

        private TextView OrContinueWithTextView => FindViewById<TextView>(Resource.Id.orContinueWithTextView);

        private HyperlinkView ForgotPasswordHyperlink => FindViewById<HyperlinkView>(Resource.Id.forgotPasswordHyperlink);
        private CheckBox KeepMeLoggedInCheckBox => FindViewById<CheckBox>(Resource.Id.keepMeLoggedInCheckBox);
        private Button LoginButton => FindViewById<Button>(Resource.Id.loginButton);

        private HyperlinkView CreateANewAccountHyperlinkView =>
            FindViewById<HyperlinkView>(Resource.Id.createANewAccountHyperlink);
    }
}
