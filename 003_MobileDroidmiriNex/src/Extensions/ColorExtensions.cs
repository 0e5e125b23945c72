using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ColorExtensions
    {
        public static Android.Graphics.Color ToAndroidColor(this Color color)
        {
            return new Android.Graphics.Color(color.R, color.G, color.B, color.A);
        }
    }
}
