// Stand-in for the Android device and its .NET bindings: the system's resources and the screen's size.
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources
    {
        private readonly DisplayMetrics _displayMetrics = new DisplayMetrics();

        public static Resources System => Package;

        public DisplayMetrics DisplayMetrics => _displayMetrics;
    }
}
