using Core.Container.Attributes;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.ActivityLifecycle
{
    /// <summary>
    /// The main activity reports its lifecycle here, on the UI thread: it is active from OnStart to
    /// OnStop, and paused from OnPause to OnResume.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMainActivityUIThreadApplicationState), typeof(MainActivityUIThreadApplicationState))]
    public sealed class MainActivityUIThreadApplicationState : ApplicationStateBase, IMainActivityUIThreadApplicationState
    {
        public bool IsPaused { get; private set; }

        public void OnStarted()
        {
            IsActive = true;
        }

        public void OnResumed()
        {
            IsPaused = false;
        }

        public void OnPaused()
        {
            IsPaused = true;
        }

        public void OnStopped()
        {
            IsActive = false;
        }
    }
}
