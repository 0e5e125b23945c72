using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// Formats the value with the format given as the parameter, for example "{0:dd/MM/yyyy}";
    /// no value gives empty text.
    /// </summary>
    public sealed class StringFormatConverter : ValueConverter<object, string>
    {
        #region Construction

        private StringFormatConverter()
        {
        }

        #endregion

        #region Protected methods

        protected override string TypedConvert(object value, object parameter)
        {
            return value == null ? string.Empty : string.Format(CultureInfo.InvariantCulture, (string)parameter, value);
        }

        #endregion

        #region Singleton

        public static readonly StringFormatConverter Instance = new StringFormatConverter();

        #endregion
    }
}
