using System;

namespace Core.Binding.Converters
{
    /// <summary>
    /// A one-way converter made of a function, so that a lambda can stand where a binding takes a
    /// converter.
    /// </summary>
    public sealed class ExpressionConverter<TFrom, TTo> : ValueConverter<TFrom, TTo>
    {
        private readonly Func<TFrom, TTo> _convert;

        public ExpressionConverter(Func<TFrom, TTo> convert)
        {
            _convert = convert;
        }

        protected override TTo TypedConvert(TFrom value, object parameter)
        {
            return _convert(value);
        }
    }
}
