// Stand-in for the Android device and its .NET bindings: the image that an image view shows.
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Widget
{
    public partial class ImageView
    {
        public ColorStateList ImageTintList { get; set; }

        public void SetImageBitmap(Bitmap bm)
        {
        }

        public void SetImageDrawable(Drawable drawable)
        {
        }

        public void SetImageResource(int resId)
        {
            SetImageDrawable(resId == 0 ? null : Context.Resources.GetDrawable(resId));
        }
    }
}
