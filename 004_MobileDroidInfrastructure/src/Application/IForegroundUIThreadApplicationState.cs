using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.Application
{
    /// <summary>
    /// Whether the app is in the foreground, read and raised on the UI thread.
    /// </summary>
    public interface IForegroundUIThreadApplicationState : IApplicationState
    {
    }
}
