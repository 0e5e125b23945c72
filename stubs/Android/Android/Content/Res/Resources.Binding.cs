// Stand-in for the Android device and its .NET bindings: the app's drawables.
using Android.Graphics.Drawables;

namespace Android.Content.Res
{
    public partial class Resources
    {
        /// <summary>
        /// A drawable or colour resource of the app, as a drawable; another id throws.
        /// </summary>
        public Drawable GetDrawable(int id)
        {
            var key = KeyOf(id);
            if (!key.StartsWith("drawable/") && !key.StartsWith("color/") && !key.StartsWith("mipmap/"))
            {
                throw new NotFoundException($"Drawable resource ID #0x{id:x}");
            }

            return new Drawable(id);
        }
    }
}
