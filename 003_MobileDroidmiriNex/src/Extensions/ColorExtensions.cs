using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// The colour of a colour resource id, read from the application's resources.
        /// </summary>
        public static Color ColorFromResourceId(this int resourceId)
        {
            return new Color(ContextCompat.GetColor(Application.Context, resourceId));
        }

        /// <summary>
        /// The platform-neutral colour as an Android colour.
        /// </summary>
        public static Color ToAndroidColor(this Core.Framework.Extension.System.Color color)
        {
            return new Color(color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// The colour with <paramref name="alpha"/> as its opacity, 0 clear to 255 opaque.
        /// </summary>
        public static Color AddTransparency(this Color color, byte alpha)
        {
            return new Color(color.R, color.G, color.B, alpha);
        }
    }
}
