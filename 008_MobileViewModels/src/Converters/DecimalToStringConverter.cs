using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A price to its text and back; text that is not a number gives null.
    /// </summary>
    public sealed class DecimalToStringConverter : ValueConverter<decimal?, string>
    {
        #region Construction

        private DecimalToStringConverter()
        {
        }

        #endregion

        #region Protected methods

        protected override string TypedConvert(decimal? value, object parameter)
        {
            return value?.ToString(CultureInfo.InvariantCulture);
        }

        protected override decimal? TypedConvertBack(string value, object parameter)
        {
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : null;
        }

        #endregion

        #region Singleton

        public static readonly DecimalToStringConverter Instance = new DecimalToStringConverter();

        #endregion
    }
}
