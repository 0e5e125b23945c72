// Stand-in for the Android device and its .NET bindings: how shapes are painted; the colour is kept.
namespace Android.Graphics
{
    public partial class Paint : Java.Lang.Object
    {
        public Color Color { get; set; }

        public PathEffect SetPathEffect(PathEffect effect)
        {
            return effect;
        }

        public void SetStyle(Style style)
        {
        }

        public sealed class Style : Java.Lang.Object
        {
            public static readonly Style Fill = new Style();
            public static readonly Style Stroke = new Style();

            private Style()
            {
            }
        }
    }
}
