// Stand-in for the Android device and its .NET bindings: Google sign-in of Google Play services. The user
// signs in with the device's Google account, which the host sets; with none set, the user cancels.
using Android.Content;

namespace Android.Gms.Auth.Api.SignIn
{
    public class GoogleSignIn : Java.Lang.Object
    {
        /// <summary>
        /// The device's Google account, which the host sets; null (the default) when it has none.
        /// </summary>
        public static GoogleSignInAccount DeviceAccount { get; set; }

        /// <summary>
        /// The account that the user signed in with: the device's account, or null when the user
        /// cancelled.
        /// </summary>
        public static GoogleSignInAccount GetLastSignedInAccount(Context context)
        {
            return DeviceAccount;
        }
    }
}
