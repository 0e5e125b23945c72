// Stand-in for the Android device and its .NET bindings: a colour filter, keeping its colour.
namespace Android.Graphics
{
    public class PorterDuffColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
