// Stand-in for the Android device and its .NET bindings: a frame's child's bottom margin.
namespace Android.Widget
{
    public partial class FrameLayout
    {
        public new partial class LayoutParams
        {
            public int BottomMargin { get; set; }
        }
    }
}
