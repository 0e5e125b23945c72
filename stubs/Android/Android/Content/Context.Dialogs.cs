// Stand-in for the Android device and its .NET bindings: installed apps, started activities and the pages the browser opened.
using System.Collections.Generic;
using Android.Content.PM;

namespace Android.Content
{
    public abstract partial class Context
    {
        private static readonly PackageManager _packageManager = new PackageManager();

        public PackageManager PackageManager => _packageManager;

        /// <summary>
        /// The intents the app asked the device to start, oldest first.
        /// </summary>
        public static List<Intent> StartedActivities { get; } = new List<Intent>();

        /// <summary>
        /// The addresses that the device's browser opened, oldest first.
        /// </summary>
        public static List<string> OpenedUrls { get; } = new List<string>();

        public void StartActivity(Intent intent)
        {
            StartedActivities.Add(intent);
            if (_packageManager.Resolve(intent) == PackageManager.Browser)
            {
                OpenedUrls.Add(intent.Data.ToString());
            }
        }
    }
}
