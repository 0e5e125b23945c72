// Stand-in for the Android device and its .NET bindings: a shading from one colour to another along a line, its colours kept. Nothing is drawn.
namespace Android.Graphics
{
    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile)
        {
            (Color0, Color1) = (color0, color1);
        }

        public Color Color0 { get; }

        public Color Color1 { get; }
    }
}
