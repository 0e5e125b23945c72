// Stand-in for the Android device and its .NET bindings: touches on a text view's spans.
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
    public partial class BaseMovementMethod : IMovementMethod
    {
        /// <summary>
        /// Whether the movement method handled the touch; by default it does not.
        /// </summary>
        public virtual bool OnTouchEvent(TextView widget, ISpannable text, MotionEvent e)
        {
            return false;
        }
    }
}
