using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters.Symbols
{
    /// <summary>
    /// The change of the day in percent in parentheses, e.g. "(+0.25%)", to follow the change in
    /// pips; "-" while unknown.
    /// </summary>
    public sealed class DailyChangePercentInParenthesisConverter : ValueConverter<decimal?, string>
    {
        public static readonly DailyChangePercentInParenthesisConverter Instance = new DailyChangePercentInParenthesisConverter();

        private DailyChangePercentInParenthesisConverter()
        {
        }

        protected override string TypedConvert(decimal? value, object parameter)
        {
            return value.HasValue ? $"({DailyChangePercentConverter.Convert(value)})" : "-";
        }
    }
}
