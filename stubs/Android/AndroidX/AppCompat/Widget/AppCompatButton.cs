// Stand-in for the Android device and its .NET bindings: the compat button. Nothing is drawn.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatButton : Button
    {
        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
