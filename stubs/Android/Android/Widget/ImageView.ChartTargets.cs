// Stand-in for the Android device and its .NET bindings: an image view tinted by a colour filter keeps its colour.
using Android.Graphics;

namespace Android.Widget
{
    public partial class ImageView
    {
        public void SetColorFilter(PorterDuffColorFilter colorFilter)
        {
            SetColorFilter(colorFilter.Color);
        }
    }
}
