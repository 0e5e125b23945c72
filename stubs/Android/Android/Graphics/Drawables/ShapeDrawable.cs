// Stand-in for the Android device and its .NET bindings: a drawable filling a shape with its paint. Nothing is drawn.
using Android.Graphics.Drawables.Shapes;

namespace Android.Graphics.Drawables
{
    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable(Shape s)
        {
        }

        public Paint Paint { get; } = new Paint();
    }
}
