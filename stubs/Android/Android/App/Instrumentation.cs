// Stand-in for the Android device and its .NET bindings: the host's calls into a component.
using Android.OS;

namespace Android.App
{
    /// <summary>
    /// How the host (a test or the Launcher) drives the app's lifecycle, as the device would:
    /// each call runs the component's callback and moves the activity's fragments with it.
    /// </summary>
    public class Instrumentation
    {
        public void CallApplicationOnCreate(Application app) => app.OnCreate();

        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);

        public void CallActivityOnStart(Activity activity) => activity.PerformStart();

        public void CallActivityOnResume(Activity activity) => activity.PerformResume();

        public void CallActivityOnPause(Activity activity) => activity.PerformPause();

        public void CallActivityOnStop(Activity activity) => activity.PerformStop();

        public void CallActivityOnDestroy(Activity activity) => activity.PerformDestroy();
    }
}
