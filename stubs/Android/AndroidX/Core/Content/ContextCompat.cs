// Stand-in for the Android device and its .NET bindings: resource access across API levels.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// The colour resource as one ARGB int.
        /// </summary>
        public static int GetColor(Context context, int id)
        {
            return context.Resources.ColorOf(id);
        }

        /// <summary>
        /// The app's drawables are colours in values/ (images are blank placeholders), so each
        /// one is a <see cref="ColorDrawable"/>.
        /// </summary>
        public static Drawable GetDrawable(Context context, int id)
        {
            return new ColorDrawable(new Color(context.Resources.ColorOf(id)));
        }
    }
}
