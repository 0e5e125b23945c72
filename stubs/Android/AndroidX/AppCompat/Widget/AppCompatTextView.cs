// Stand-in for the Android device and its .NET bindings: a text view of the compatibility library.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
