using Common.Domain.Application.Ready;

namespace Mobile.ViewModels.CreateAccount.Live
{
    /// <summary>
    /// Opens the broker's page for creating a live account; ready once the broker's settings for
    /// it are known.
    /// </summary>
    public interface IOpenLiveAccountPageService : IReadyStatusProvider
    {
        /// <summary>
        /// True when the page is a web page rather than a screen of the app.
        /// </summary>
        bool CreateAccountTabOpensWebPage { get; }

        bool IsLiveAccountCreationAllowed { get; }

        void ShowOpenLiveAccountPage();
    }
}
