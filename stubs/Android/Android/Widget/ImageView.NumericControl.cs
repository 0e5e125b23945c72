// Stand-in for the Android device and its .NET bindings: an image view's tint colour filter.
using Android.Graphics;

namespace Android.Widget
{
    public partial class ImageView
    {
        public void SetColorFilter(Color color)
        {
        }
    }
}
