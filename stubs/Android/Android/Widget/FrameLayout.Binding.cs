// Stand-in for the Android device and its .NET bindings: a frame's child's place.
using Android.Views;

namespace Android.Widget
{
    public partial class FrameLayout
    {
        public new partial class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }
}
