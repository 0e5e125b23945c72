/*
 * Ends the application on request by finishing the main activity's task stack, then killing the
 * app's own process.
 */
using Common.Domain.Application;
using Core.Container.Attributes;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    /// <summary>
    /// Closes the app's activities, then ends its process; called on the UI thread.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IKillApplicationService))]
    public sealed class DroidKillApplicationService : IKillApplicationService
    {
        private readonly IMainThreadMainActivityProvider _mainActivityProvider;

        public DroidKillApplicationService(IMainThreadMainActivityProvider mainActivityProvider)
        {
            _mainActivityProvider = mainActivityProvider;
        }

        public void KillApplication()
        {
            // When there is no main activity, nothing is finished and the process is still killed.
            _mainActivityProvider.MainActivity?.FinishAffinity();
            // Kills by the app's own pid, so the kill reaches only this process, and it comes
            // after the activities have been asked to finish.
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }
    }
}
