// Stand-in for the Android device and its .NET bindings: Google Play services' availability check.
// The stand-in device has no Google Play services, so the check answers SERVICE_MISSING.
using Android.Content;

namespace Android.Gms.Common
{
    public class GoogleApiAvailability
    {
        /// <summary>
        /// The code that Google Play services give when they are not installed.
        /// </summary>
        private const int ServiceMissing = 1;

        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context)
        {
            return ServiceMissing;
        }
    }
}
