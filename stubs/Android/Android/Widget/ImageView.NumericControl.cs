// Stand-in for the Android device and its .NET bindings: an image view's tint colour filter, kept.
using Android.Graphics;

namespace Android.Widget
{
    public partial class ImageView
    {
        public Color? ColorFilter { get; private set; }

        public void SetColorFilter(Color color)
        {
            ColorFilter = color;
        }
    }
}
