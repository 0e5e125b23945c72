using System;

namespace Core.Framework.Extension.Extensions
{
    /// <summary>
    /// Checks on any reference.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Returns the value, or throws <see cref="ArgumentNullException"/> when it is null.
        /// </summary>
        public static T NotNull<T>(this T value, string name = null) where T : class
        {
            if (value == null)
            {
                throw new ArgumentNullException(name ?? typeof(T).Name);
            }

            return value;
        }

        /// <summary>
        /// An array holding just the value.
        /// </summary>
        public static T[] AsArray<T>(this T value)
        {
            return new[] { value };
        }

        /// <summary>
        /// The value's text, or "null" for a null value (for logs).
        /// </summary>
        public static string ToStringOrNullValue(this object value)
        {
            return value?.ToString() ?? "null";
        }
    }
}
