// Stand-in for the Android device and its .NET bindings: colours parsed from "#RRGGBB" or "#AARRGGBB".
using System;
using System.Globalization;

namespace Android.Graphics
{
    public readonly partial struct Color
    {
        public static Color ParseColor(string colorString)
        {
            var argb = uint.Parse(colorString.Substring(1), NumberStyles.HexNumber);
            if (colorString.Length == 7)
            {
                argb |= 0xFF000000;
            }
            else if (colorString.Length != 9)
            {
                throw new ArgumentException("Unknown color", nameof(colorString));
            }

            return new Color(unchecked((int)argb));
        }
    }
}
