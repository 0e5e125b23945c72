// Stand-in for the Android device and its .NET bindings: colours by a view's state.
using Android.Graphics;

namespace Android.Content.Res
{
    /// <summary>
    /// The stand-in's lists hold one colour for every state.
    /// </summary>
    public class ColorStateList : Java.Lang.Object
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
