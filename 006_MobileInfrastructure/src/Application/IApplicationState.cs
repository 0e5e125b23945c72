using System;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// A state of the app that is active part of the time, such as being in the foreground.
    /// </summary>
    public interface IApplicationState
    {
        bool IsActive { get; }

        event Action Activated;
        event Action Deactivated;
    }
}
