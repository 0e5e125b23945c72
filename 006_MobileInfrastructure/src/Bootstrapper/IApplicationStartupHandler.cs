using System;

namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Leads the app from its start to its first screen.
    /// </summary>
    public interface IApplicationStartupHandler
    {
        /// <summary>
        /// Raised when startup navigates to any screen other than the login screen.
        /// </summary>
        event Action NavigatesEverywhereExceptLoginScreen;
    }
}
