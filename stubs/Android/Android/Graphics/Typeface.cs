// Stand-in for the Android device and its .NET bindings: a typeface. Nothing is drawn.
using System.Collections.Concurrent;

namespace Android.Graphics
{
    /// <summary>
    /// The default family in one style; as on the device, each style has one shared instance.
    /// </summary>
    public sealed class Typeface : Java.Lang.Object
    {
        private static readonly ConcurrentDictionary<TypefaceStyle, Typeface> _defaults = new ConcurrentDictionary<TypefaceStyle, Typeface>();

        private Typeface(TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; }

        public static Typeface DefaultFromStyle(TypefaceStyle style)
        {
            return _defaults.GetOrAdd(style, s => new Typeface(s));
        }
    }
}
