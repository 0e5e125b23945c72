using Mobile.ViewModels.Base;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato
{
    /// <summary>
    /// The sign-in form: e-mail or ID and password, checked before they are sent to the CId server.
    /// </summary>
    public interface ISolsatoCIdLoginViewModel : INavigatableViewModel, IViewModelWithValidation, IAuthenticationViewModelBase
    {
        string EmailOrCtid { get; set; }

        string Password { get; set; }

        bool IsKeepMeLoggedInSelected { get; set; }

        /// <summary>
        /// Checks the fields, then signs in through the CId connection.
        /// </summary>
        IMobileCommand LoginCommand { get; }

        IMobileCommand ShowHubCreateAccountViewCommand { get; }

        IMobileCommand LoginWithGoogleCommand { get; }

        IMobileCommand LoginWithFacebookCommand { get; }

        IMobileCommand ForgotPasswordCommand { get; }
    }
}
