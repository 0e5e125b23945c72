using Common.Domain.Application.Ready;

namespace Mobile.ViewModels.CreateAccount.Demo
{
    /// <summary>
    /// Opens the broker's page for creating a demo account; ready once the broker's settings for
    /// it are known.
    /// </summary>
    public interface IOpenDemoAccountPageService : IReadyStatusProvider
    {
        /// <summary>
        /// True when the page is a web page rather than a screen of the app.
        /// </summary>
        bool CreateAccountTabOpensWebPage { get; }

        bool IsDemoAccountCreationAllowed { get; }

        void ShowOpenDemoAccountPage();
    }
}
