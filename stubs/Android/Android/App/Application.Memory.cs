// Stand-in for the Android device and its .NET bindings: the system's memory-pressure callback.
namespace Android.App
{
    public partial class Application
    {
        /// <summary>
        /// The system asks the app to free memory; the host calls it on the UI thread.
        /// </summary>
        public virtual void OnTrimMemory(Android.Content.TrimMemory level)
        {
        }
    }
}
