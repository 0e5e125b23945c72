using System;
using System.Globalization;

namespace Core.Binding.Bindings
{
    /// <summary>
    /// Fits a value to the type of the member that receives it, as a binding hands values on.
    /// </summary>
    public static class MvxValueConversion
    {
        /// <summary>
        /// Null, and blank text for a non-text type, become the type's default; an enum comes from
        /// its name or number; a string is the value's text; other values go through <see cref="Convert.ChangeType(object, Type, IFormatProvider)"/>.
        /// </summary>
        public static object ToType(object value, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (value == null)
            {
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            }

            if (type.IsInstanceOfType(value))
            {
                return value;
            }

            var target = underlying ?? type;
            if (target == typeof(string))
            {
                return System.Convert.ToString(value, CultureInfo.CurrentCulture);
            }

            if (value is string text && string.IsNullOrWhiteSpace(text))
            {
                return ToType(null, type);
            }

            if (target.IsEnum)
            {
                return value is string name ? Enum.Parse(target, name) : Enum.ToObject(target, value);
            }

            return System.Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }
    }
}
