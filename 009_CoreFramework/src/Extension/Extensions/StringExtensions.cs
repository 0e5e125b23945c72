using System.Globalization;

namespace Core.Framework.Extension.Extensions
{
    /// <summary>
    /// Checks on strings.
    /// </summary>
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The number written in the text (a dot before the decimals), or 0 when the text is empty
        /// or no number.
        /// </summary>
        public static decimal ParseDecimalOrDefault(this string value)
        {
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : 0m;
        }

        /// <summary>
        /// True when the text holds at least one character.
        /// </summary>
        public static bool HasChars(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The text with its placeholders filled with the given values (string.Format).
        /// </summary>
        public static string Format(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
