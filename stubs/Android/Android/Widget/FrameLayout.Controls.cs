// Stand-in for the Android device and its .NET bindings: a frame's child's place from its layout.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class FrameLayout
    {
        /// <summary>
        /// An inflated child of a frame gets the frame's own layout parameters, as on the device.
        /// </summary>
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new LayoutParams(Context, attrs);
        }

        public new partial class LayoutParams
        {
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
            }
        }
    }
}
