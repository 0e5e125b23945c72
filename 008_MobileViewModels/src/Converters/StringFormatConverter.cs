using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// Puts the value into the format given as the converter parameter, e.g. "{0} orders filled".
    /// </summary>
    public sealed class StringFormatConverter : ValueConverter<object, string>
    {
        public static readonly StringFormatConverter Instance = new StringFormatConverter();

        private StringFormatConverter()
        {
        }

        protected override string TypedConvert(object value, object parameter)
        {
            return string.Format(CultureInfo.CurrentCulture, (string)parameter, value);
        }
    }
}
