// Stand-in for the Android device and its .NET bindings: an on/off switch. Nothing is drawn.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
