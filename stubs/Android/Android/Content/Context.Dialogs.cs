// Stand-in for the Android device and its .NET bindings: installed apps and started activities.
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

        public void StartActivity(Intent intent)
        {
            StartedActivities.Add(intent);
        }
    }
}
