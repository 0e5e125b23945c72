using System;
using System.Globalization;

namespace Core.Binding.Converters
{
    /// <summary>
    /// A binding's typed value converter: subclasses convert <typeparamref name="TFrom"/> into
    /// <typeparamref name="TTo"/>, and back where a two-way binding needs it.
    /// </summary>
    public abstract class ValueConverter<TFrom, TTo> : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return TypedConvert(value is TFrom from ? from : default, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return TypedConvertBack(value is TTo to ? to : default, parameter);
        }

        protected virtual TTo TypedConvert(TFrom value, object parameter)
        {
            throw new NotImplementedException();
        }

        protected virtual TFrom TypedConvertBack(TTo value, object parameter)
        {
            throw new NotSupportedException();
        }
    }
}
