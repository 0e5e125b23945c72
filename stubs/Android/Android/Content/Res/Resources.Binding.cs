// Stand-in for the Android device and its .NET bindings: the app's drawables, colours and values.
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources
    {
        /// <summary>
        /// A drawable or colour resource of the app, as a drawable; another id throws.
        /// </summary>
        public Drawable GetDrawable(int id)
        {
            var key = KeyOf(id);
            if (!key.StartsWith("drawable/") && !key.StartsWith("color/") && !key.StartsWith("mipmap/"))
            {
                throw new NotFoundException($"Drawable resource ID #0x{id:x}");
            }

            return DrawableOfFile(id) ?? new Drawable(id);
        }

        /// <summary>
        /// A colour resource written as #RGB, #ARGB, #RRGGBB or #AARRGGBB.
        /// </summary>
        public Color GetColor(int id)
        {
            if (_platformColors.TryGetValue(id, out var platformColor))
            {
                return platformColor;
            }

            var value = KeyOf(id).StartsWith("color/") ? Resolve(_values[KeyOf(id)]) : null;
            if (value == null || !value.StartsWith("#"))
            {
                throw new NotFoundException($"Color resource ID #0x{id:x}");
            }

            // #RGB and #ARGB stand for #RRGGBB and #AARRGGBB.
            var digits = value.Substring(1);
            return Color.ParseColor(digits.Length <= 4 ? "#" + string.Concat(Array.ConvertAll(digits.ToCharArray(), c => new string(c, 2))) : value);
        }

        /// <summary>
        /// Reads a number or a dimension resource into <paramref name="outValue"/>.
        /// </summary>
        public void GetValue(int id, TypedValue outValue, bool resolveRefs)
        {
            var value = _values.TryGetValue(KeyOf(id), out var written) ? Resolve(written) : throw new NotFoundException($"Resource ID #0x{id:x}");
            outValue.ResourceId = id;
            outValue.Float = DimensionOf(value);
        }

        /// <summary>
        /// The attributes of a theme. The stand-in's themes define none.
        /// </summary>
        public sealed class Theme : Java.Lang.Object
        {
            /// <summary>
            /// False: the attribute is not defined, and <paramref name="outValue"/> is left as it was.
            /// </summary>
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs)
            {
                return false;
            }
        }
    }
}
