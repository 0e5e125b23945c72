/*
 * Reports whether a string has content: null and "" give false, and anything else gives true,
 * including " ", since IsNullOrEmpty does not trim whitespace.
 */
using Core.Binding.Converters;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class NullOrEmptyStringToFalseOtherwiseToTrueConverter : ValueConverter<string, bool>
    {
        public static readonly NullOrEmptyStringToFalseOtherwiseToTrueConverter Instance = new NullOrEmptyStringToFalseOtherwiseToTrueConverter();

        private NullOrEmptyStringToFalseOtherwiseToTrueConverter()
        {
        }

        protected override bool TypedConvert(string value, object parameter) => !string.IsNullOrEmpty(value);
    }
}
