// Stand-in for the Android device and its .NET bindings: an ARGB colour.
namespace Android.Graphics
{
    public readonly struct Color
    {
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(int r, int g, int b, int a)
        {
            _argb = (a & 0xFF) << 24 | (r & 0xFF) << 16 | (g & 0xFF) << 8 | b & 0xFF;
        }

        public int ToArgb() => _argb;
    }
}
