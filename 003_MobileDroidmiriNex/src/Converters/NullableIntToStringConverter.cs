/*
 * Converts a nullable int to text and back for two-way binding.
 */
using System;
using Core.Binding.Converters;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class NullableIntToStringConverter
        : ValueConverter<int?, string>
    {
        public static readonly NullableIntToStringConverter Instance = new NullableIntToStringConverter();

        /// <summary>
        /// A null int? formats as the empty string, so no value shows as blank.
        /// </summary>
        protected override string TypedConvert(int? value, object parameter) => value.ToString();
        
        protected override int? TypedConvertBack(string value, object parameter)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return default(int?);
            }

            // "42" gives 42; non-numeric text throws FormatException, and out-of-range text throws
            // OverflowException.
            return System.Convert.ToInt32(value);
        }
    }
}
