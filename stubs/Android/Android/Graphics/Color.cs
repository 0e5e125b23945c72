// Stand-in for the Android device and its .NET bindings: a colour as one ARGB value.
namespace Android.Graphics
{
    public readonly partial struct Color
    {
        /// <summary>
        /// Packs a colour into one int, alpha in the top byte, then red, green and blue.
        /// </summary>
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(int r, int g, int b, int a)
        {
            _argb = (a & 0xFF) << 24 | (r & 0xFF) << 16 | (g & 0xFF) << 8 | b & 0xFF;
        }

        public static Color Black => new Color(unchecked((int)0xFF000000));

        public static Color Transparent => new Color(0);

        public byte A => (byte)(_argb >> 24);
        public byte R => (byte)(_argb >> 16);
        public byte G => (byte)(_argb >> 8);
        public byte B => (byte)_argb;

        public int ToArgb()
        {
            return _argb;
        }

        public override string ToString()
        {
            return $"#{_argb:X8}";
        }
    }
}
