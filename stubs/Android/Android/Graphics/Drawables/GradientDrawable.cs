// Stand-in for the Android device and its .NET bindings: a filled shape with a stroke. Nothing is drawn.
namespace Android.Graphics.Drawables
{
    public class GradientDrawable : Drawable
    {
        public ShapeType Shape { get; private set; }

        public int Color { get; private set; }

        public int StrokeWidth { get; private set; }

        public Color StrokeColor { get; private set; }

        public void SetShape(ShapeType shape) => Shape = shape;

        public void SetColor(int argb) => Color = argb;

        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }
    }
}
