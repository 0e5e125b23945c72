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
            return ConvertStatic((string)parameter, value);
        }

        public static string ConvertStatic(string format, object value)
        {
            return string.Format(CultureInfo.CurrentCulture, format, value);
        }
    }
}
