// Stand-in for the Android device and its .NET bindings: the device's keyboard. Nothing is shown.
using Android.OS;

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// The stand-in's record of the window whose keyboard was last asked to hide.
        /// </summary>
        public IBinder HiddenFromWindow { get; private set; }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            HiddenFromWindow = windowToken;
            return false;
        }
    }
}
