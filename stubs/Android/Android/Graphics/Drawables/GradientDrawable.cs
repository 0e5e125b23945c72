// Stand-in for the Android device and its .NET bindings: a filled shape with a stroke. Nothing is drawn.
namespace Android.Graphics.Drawables
{
    public class GradientDrawable : Drawable
    {
        public void SetShape(ShapeType shape)
        {
        }

        public void SetColor(int argb)
        {
        }

        public void SetStroke(int width, Color color)
        {
        }
    }
}
