// Stand-in for the Android device and its .NET bindings: the app's colour values.
using System;
using System.Globalization;

namespace Android.Content.Res
{
    public partial class Resources
    {
        /// <summary>
        /// A colour value, "#RGB", "#ARGB", "#RRGGBB" or "#AARRGGBB", as one ARGB int.
        /// </summary>
        internal int ColorOf(int id)
        {
            var hex = ValueOf(id).Trim().TrimStart('#');
            if (hex.Length <= 4)
            {
                hex = string.Concat(Array.ConvertAll(hex.ToCharArray(), c => new string(c, 2)));
            }

            var argb = uint.Parse(hex, NumberStyles.HexNumber);
            return unchecked((int)(hex.Length == 6 ? argb | 0xFF000000 : argb));
        }

        private string ValueOf(int id)
        {
            return _values.TryGetValue(KeyOf(id), out var value) ? Resolve(value) : throw new NotFoundException($"Resource ID #0x{id:x}");
        }
    }
}
