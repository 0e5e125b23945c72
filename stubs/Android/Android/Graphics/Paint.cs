// Stand-in for the Android device and its .NET bindings: how shapes are painted: colour, style and path effect, kept.
namespace Android.Graphics
{
    public partial class Paint : Java.Lang.Object
    {
        public Color Color { get; set; }

        public PathEffect PathEffect { get; private set; }

        public Style PaintStyle { get; private set; } = Style.Fill;

        public PathEffect SetPathEffect(PathEffect effect)
        {
            PathEffect = effect;
            return effect;
        }

        public void SetStyle(Style style)
        {
            PaintStyle = style;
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
