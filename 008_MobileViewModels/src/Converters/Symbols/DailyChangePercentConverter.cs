using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters.Symbols
{
    /// <summary>
    /// A symbol's change of the day in percent with its sign, e.g. "+0.25%"; "-" while unknown.
    /// </summary>
    public sealed class DailyChangePercentConverter : ValueConverter<decimal?, string>
    {
        public static readonly DailyChangePercentConverter Instance = new DailyChangePercentConverter();

        private DailyChangePercentConverter()
        {
        }

        protected override string TypedConvert(decimal? value, object parameter) => Convert(value);

        public static string Convert(decimal? value)
        {
            return value.HasValue ? value.Value.ToString("+0.00;-0.00;0.00", CultureInfo.CurrentCulture) + "%" : "-";
        }
    }
}
