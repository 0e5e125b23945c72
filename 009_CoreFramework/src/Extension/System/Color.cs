/*
 * Holds four byte channels, each 0 to 255. The constructor is private, so other code builds
 * colours through FromArgb with alpha first, e.g. FromArgb(255, 0, 128, 0).
 */
namespace Core.Framework.Extension.System
{
    /// <summary>
    /// A platform-neutral ARGB colour.
    /// </summary>
    public readonly struct Color
    {
        private Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color(a, r, g, b);
        }
    }
}
