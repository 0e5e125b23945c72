/*
 * Shows the email confirmation state: an information text, a button that sends a confirmation
 * link, and an error message. All the content comes from one chain of bindings to an
 * IEmailConfirmationViewModel. The send button's visibility, title, click and enabled state all
 * follow the view model. The error text takes the whole view's space only when there is a message.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Accounts.EmailConfirmation;

using Core.Binding.BindingContext;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    /// <summary>
    /// The registered name lets layout XML inflate this view as mirinex.EmailConfirmationView.
    /// </summary>
    [Register("mirinex.EmailConfirmationView")]
    public class EmailConfirmationView : BindableConstraintView<EmailConfirmationView, IEmailConfirmationViewModel>
    {
        /// <summary>
        /// With the optional attribute set, this one constructor serves both creation from code and
        /// inflation from layout XML.
        /// </summary>
        public EmailConfirmationView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.email_confirmation_view;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<EmailConfirmationView, IEmailConfirmationViewModel> bindingSet)
        {
            // ErrorMessageTextView is bound twice: to its text, and to its visibility through the
            // converter. A null or empty ErrorMessage hides it with Gone, so it takes no space,
            // and any other value shows it.
            bindingSet.BindText(InformationTextView, vm => vm.InformationText)
                .BindInvertedVisibility(SendConfirmationLinkButton, vm => vm.IsEmailConfirmed)
                .BindText(SendConfirmationLinkButton, vm => vm.SendConfirmationLinkButtonTitle)
                .BindClickAndEnability(SendConfirmationLinkButton, vm => vm.SendConfirmationLinkCommand)
                .BindText(ErrorMessageTextView, vm => vm.ErrorMessage)
                .BindVisibility(ErrorMessageTextView, vm => vm.ErrorMessage, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
        }

        private TextView InformationTextView => FindViewById<TextView>(Resource.Id.informationTextView);

        /// <summary>
        /// The property keeps its own name but maps to the layout id
        /// wasNotAbleToSendSuccessfullyTextView.
        /// </summary>
        private TextView ErrorMessageTextView => FindViewById<TextView>(Resource.Id.wasNotAbleToSendSuccessfullyTextView);

        private Button SendConfirmationLinkButton => FindViewById<Button>(Resource.Id.sendConfirmationLinkButton);
    }
}
