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
    }
}
