// Stand-in for the Android device and its .NET bindings: a short message over the screen. Nothing is shown.
using Android.Content;

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
        private Toast()
        {
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast();
        }

        public void Show()
        {
        }
    }
}
