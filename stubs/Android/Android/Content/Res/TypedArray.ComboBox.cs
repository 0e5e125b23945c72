// Stand-in for the Android device and its .NET bindings: text and dimension attributes of a layout element.
using System.Globalization;
using System.Text.RegularExpressions;

namespace Android.Content.Res
{
    public partial class TypedArray
    {
        public string GetString(int index)
        {
            return _values[index];
        }

        /// <summary>
        /// The dimension ("12dp", "12sp", "12px") in pixels, or the default.
        /// </summary>
        public float GetDimension(int index, float defValue)
        {
            if (_values[index] == null)
            {
                return defValue;
            }

            var match = Regex.Match(_values[index].Trim(), @"^(-?[\d.]+)(dp|dip|sp|px)?$");
            var value = float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            return match.Groups[2].Value == "px" ? value : value * _resources.DisplayMetrics.Density;
        }
    }
}
