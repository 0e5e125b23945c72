using Common.Domain.Symbols.Quotes;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters.Symbols
{
    /// <summary>
    /// A price as written with the symbol's digits; "-" until the first quote comes.
    /// </summary>
    public sealed class NullableQuoteToStringConverter : ValueConverter<Quote?, string>
    {
        public static readonly NullableQuoteToStringConverter Instance = new NullableQuoteToStringConverter();

        private NullableQuoteToStringConverter()
        {
        }

        protected override string TypedConvert(Quote? value, object parameter)
        {
            return value?.GetFormattedPrice() ?? "-";
        }
    }
}
