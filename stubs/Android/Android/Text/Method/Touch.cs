// Stand-in for the Android device and its .NET bindings: default touch handling of text.
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
    /// <summary>
    /// Scrolls text on drags; nothing scrolls here, so no touch is handled.
    /// </summary>
    public static class Touch
    {
        public static bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
        {
            return false;
        }
    }
}
