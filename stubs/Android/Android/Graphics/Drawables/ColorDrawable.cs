// Stand-in for the Android device and its .NET bindings: a plain colour. Nothing is drawn.
namespace Android.Graphics.Drawables
{
    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }

        public override void Draw(Canvas canvas)
        {
        }
    }
}
