// Stand-in for the Android device and its .NET bindings: a request to open an activity.
using Android.Content.PM;

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; }

        public Net.Uri Data { get; private set; }

        public Intent SetData(Net.Uri data)
        {
            Data = data;
            return this;
        }

        public ActivityInfo ResolveActivityInfo(PackageManager pm, int flags)
        {
            return pm.Resolve(this);
        }
    }
}
