using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A typed number and its text, with a dot and no trailing zeros: 0.50 gives "0.5", and back;
    /// no value gives empty text, and text that is no number gives no value.
    /// </summary>
    public sealed class DecimalToStringConverter : ValueConverter<decimal?, string>
    {
        #region Construction

        private DecimalToStringConverter()
        {
        }

        #endregion

        #region Public methods

        public static string ConvertStatic(decimal? value)
        {
            return value.HasValue ? value.Value.ToString("0.############################", CultureInfo.InvariantCulture) : string.Empty;
        }

        #endregion

        #region Protected methods

        protected override string TypedConvert(decimal? value, object parameter)
        {
            return ConvertStatic(value);
        }

        protected override decimal? TypedConvertBack(string value, object parameter)
        {
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : (decimal?)null;
        }

        #endregion

        #region Singleton

        public static readonly DecimalToStringConverter Instance = new DecimalToStringConverter();

        #endregion
    }
}
