// Stand-in for the Android device and its .NET bindings: a time picker. Nothing is drawn.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
