// Stand-in for the Android device and its .NET bindings: colours by view state.
using Android.Graphics;

namespace Android.Content.Res
{
    /// <summary>
    /// The stand-in keeps only the colour for the default state.
    /// </summary>
    public partial class ColorStateList : Java.Lang.Object
    {
        private ColorStateList(int defaultColor)
        {
            DefaultColor = defaultColor;
        }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Color color)
        {
            return new ColorStateList(color.ToArgb());
        }
    }
}
