// Stand-in for the Android device and its .NET bindings: the app's process-wide object.
namespace Android.App
{
    /// <summary>
    /// Created first by the host; from then on it is the process's <see cref="Context"/>. The
    /// host (a test or the Launcher) runs OnCreate through Instrumentation.
    /// </summary>
    public partial class Application : Android.Content.Context
    {
        public Application()
        {
            Context = this;
        }

        public static Android.Content.Context Context { get; private set; }

        /// <summary>
        /// The app's data folder on the device, which the host sets before it creates the
        /// Application: the SharedPreferences are kept there, in shared_prefs/&lt;name&gt;.json, and
        /// outlive the process. Null (the default) holds them in memory for the life of the process.
        /// </summary>
        public static string DataDirectory { get; set; }

        public virtual void OnCreate()
        {
        }
    }
}
