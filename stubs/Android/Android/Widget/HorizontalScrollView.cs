// Stand-in for the Android device and its .NET bindings: a frame scrolled sideways. Nothing is drawn.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ScrollX { get; set; }
    }
}
