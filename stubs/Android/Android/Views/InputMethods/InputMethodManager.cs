// Stand-in for the Android device and its .NET bindings: the soft keyboard, which the stand-in never shows.
using Android.OS;

namespace Android.Views.InputMethods
{
    public sealed class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// False: no keyboard is shown, so there is none to hide.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            return false;
        }
    }
}
