using System;
using System.Globalization;

namespace Core.Binding.Converters
{
    /// <summary>
    /// Converts a binding's source value into the target's value, and back for two-way bindings.
    /// </summary>
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}
