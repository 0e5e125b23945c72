// Stand-in for the Android device and its .NET bindings: a constrained child's place, as the app sets it.
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
    public partial class ConstraintLayout
    {
        /// <summary>
        /// An inflated child gets the constraint layout's own layout parameters, as on the device.
        /// </summary>
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new LayoutParams(Context, attrs);
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public const int Parent = 0;

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
            }

            public float HorizontalBias { get; set; } = 0.5f;

            public int LeftToLeft { get; set; } = -1;

            public int LeftToRight { get; set; } = -1;

            public int RightToLeft { get; set; } = -1;

            public int RightToRight { get; set; } = -1;
        }
    }
}
