// Stand-in for the Android device and its .NET bindings: a shading from one colour to another along a line. Nothing is drawn.
namespace Android.Graphics
{
    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile)
        {
        }
    }
}
