// Stand-in for the Android device and its .NET bindings: version-independent access to resources.
using Android.Content;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id)
        {
            return context.Resources.GetColor(id).ToArgb();
        }

        /// <summary>
        /// The drawable of a drawable or colour resource of the app; an unknown id throws.
        /// </summary>
        public static Drawable GetDrawable(Context context, int id)
        {
            return context.Resources.GetDrawable(id);
        }
    }
}
