// Stand-in for the Android device and its .NET bindings: a text's colour, typeface and links.
using Android.Graphics;
using Android.Text.Method;

namespace Android.Widget
{
    public partial class TextView
    {
        /// <summary>
        /// The colour of the text, as ARGB.
        /// </summary>
        public int CurrentTextColor { get; private set; } = Color.Black.ToArgb();

        public IMovementMethod MovementMethod { get; set; }

        public void SetTextColor(Color color)
        {
            CurrentTextColor = color.ToArgb();
        }

        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
        }

        public void SetTypeface(Typeface tf)
        {
        }
    }
}
