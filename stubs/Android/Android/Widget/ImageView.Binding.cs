// Stand-in for the Android device and its .NET bindings: the image that an image view shows.
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Widget
{
    public partial class ImageView
    {
        public Drawable Drawable { get; private set; }

        /// <summary>
        /// The stand-in's record of the bitmap shown, if a bitmap was set.
        /// </summary>
        public Bitmap Bitmap { get; private set; }

        public ColorStateList ImageTintList { get; set; }

        public void SetImageBitmap(Bitmap bm)
        {
            Drawable = bm == null ? null : new Drawable(0);
            Bitmap = bm;
        }

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
            Bitmap = null;
        }

        public void SetImageResource(int resId)
        {
            SetImageDrawable(resId == 0 ? null : Context.Resources.GetDrawable(resId));
        }
    }
}
