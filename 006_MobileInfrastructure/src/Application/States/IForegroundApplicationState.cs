using System;

namespace Mobile.Infrastructure.Application.States
{
    /// <summary>
    /// Whether the app is in the foreground, as the platform's lifecycle reports it.
    /// </summary>
    public interface IForegroundApplicationState
    {
        bool IsActive { get; }

        /// <summary>
        /// Raised each time the app comes to the foreground.
        /// </summary>
        event Action Activated;

        /// <summary>
        /// Raised each time the app goes to the background.
        /// </summary>
        event Action Deactivated;
    }
}
