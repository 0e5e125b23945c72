using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Accounts.EmailConfirmation
{
    /// <summary>
    /// Tells whether the user's e-mail is confirmed and sends a confirmation link to it.
    /// </summary>
    public interface IEmailConfirmationViewModel : IViewModel
    {
        string InformationText { get; }

        bool IsEmailConfirmed { get; }

        /// <summary>
        /// "Send" until a link was sent, "Resend" after.
        /// </summary>
        string SendConfirmationLinkButtonTitle { get; }

        /// <summary>
        /// Can run while the e-mail is known and not confirmed, and no link is being sent.
        /// </summary>
        IMobileCommand SendConfirmationLinkCommand { get; }

        /// <summary>
        /// Null unless the last link could not be sent.
        /// </summary>
        string ErrorMessage { get; }
    }
}
