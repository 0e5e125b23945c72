// Stand-in for the Android device and its .NET bindings: the device's installed apps.
using System.Collections.Generic;

namespace Android.Content.PM
{
    /// <summary>
    /// The activities installed on the device, by the intent action and data scheme they handle;
    /// the device's side installs them with <see cref="Install"/>. The device's browser is installed
    /// from the start.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// The device's browser: it opens view intents of http and https addresses.
        /// </summary>
        internal static readonly ActivityInfo Browser = new ActivityInfo();

        private readonly Dictionary<(string Action, string Scheme), ActivityInfo> _activities = new Dictionary<(string, string), ActivityInfo>();

        public PackageManager()
        {
            Install(Intent.ActionView, "http", Browser);
            Install(Intent.ActionView, "https", Browser);
        }

        public void Install(string action, string scheme, ActivityInfo activity)
        {
            _activities[(action, scheme)] = activity;
        }

        internal ActivityInfo Resolve(Intent intent)
        {
            return _activities.TryGetValue((intent.Action, intent.Data?.Scheme), out var activity) ? activity : null;
        }
    }
}
