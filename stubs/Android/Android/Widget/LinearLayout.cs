// Stand-in for the Android device and its .NET bindings: a row or column of views. Nothing is drawn.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : this(context, null)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
