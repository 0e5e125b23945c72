// Stand-in for the Android device and its .NET bindings: the image that an image view shows.
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace Android.Widget
{
    public partial class ImageView
    {
        public Drawable Drawable { get; private set; }

        public ColorStateList ImageTintList { get; set; }

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
        }
    }
}
