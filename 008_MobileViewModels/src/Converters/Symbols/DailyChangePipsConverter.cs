using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters.Symbols
{
    /// <summary>
    /// A symbol's change of the day in pips with its sign, e.g. "+12.5"; "-" while unknown.
    /// </summary>
    public sealed class DailyChangePipsConverter : ValueConverter<decimal?, string>
    {
        public static readonly DailyChangePipsConverter Instance = new DailyChangePipsConverter();

        private DailyChangePipsConverter()
        {
        }

        protected override string TypedConvert(decimal? value, object parameter) => Convert(value);

        public static string Convert(decimal? value)
        {
            return value.HasValue ? value.Value.ToString("+0.0;-0.0;0.0", CultureInfo.CurrentCulture) : "-";
        }
    }
}
