using System;

namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Opens the first screen when the app starts.
    /// </summary>
    public interface IApplicationStartupHandler
    {
        /// <summary>
        /// Raised when startup has opened a screen other than the sign-in screen.
        /// </summary>
        event Action NavigatesEverywhereExceptLoginScreen;

        /// <summary>
        /// Starts the startup navigation; a start cancels the one before it.
        /// </summary>
        /// <param name="hint">What the platform started the app with, or null.</param>
        void Start(object hint);

        /// <summary>
        /// Opens where a start with a saved sign-in goes, once the user has signed in on the
        /// sign-in screen.
        /// </summary>
        void NavigateAfterSignIn();
    }
}
