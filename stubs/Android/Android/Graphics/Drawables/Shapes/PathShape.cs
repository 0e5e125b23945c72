// Stand-in for the Android device and its .NET bindings: a shape made of a path, laid out in its standard size.
namespace Android.Graphics.Drawables.Shapes
{
    public class PathShape : Shape
    {
        public PathShape(Path path, float stdWidth, float stdHeight)
        {
        }
    }
}
