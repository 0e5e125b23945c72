using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Accounts.EmailConfirmation
{
    /// <summary>
    /// The identity server's side of the e-mail confirmation.
    /// </summary>
    public interface IEmailConfirmationService
    {
        bool IsEmailConfirmed { get; }

        event Action IsEmailConfirmedChanged;

        /// <summary>
        /// Asks the server to send a confirmation link to the e-mail; false when it could not.
        /// </summary>
        Task<bool> SendConfirmationLinkAsync(string email);
    }
}
