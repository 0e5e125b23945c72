/*
 * Extends the shared application state contract with an IsPaused flag.
 */
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.ActivityLifecycle
{
    public interface IMainActivityUIThreadApplicationState : IApplicationState
    {
        bool IsPaused { get; }
    }
}
