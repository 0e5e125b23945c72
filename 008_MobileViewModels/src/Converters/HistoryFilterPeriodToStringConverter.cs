/*
 * Maps each history filter period to its localized text for display. It maps a text back by
 * searching all periods for one whose text is equal to it.
 */
using Core.Binding.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// The text of the period of the history; a single shared instance.
    /// </summary>
    public sealed class HistoryFilterPeriodToStringConverter : ValueConverter<HistoryFilterPeriod, string>
    {
        public static readonly HistoryFilterPeriodToStringConverter Instance = new HistoryFilterPeriodToStringConverter();

        private HistoryFilterPeriodToStringConverter()
        {
        }

        protected override string TypedConvert(HistoryFilterPeriod value, object parameter)
        {
            // Any value without its own case, including a value that is not declared, shows the
            // custom period text.
            return value switch
            {
                HistoryFilterPeriod.LastDay => MobileStrings.LastDayPeriod,
                HistoryFilterPeriod.Last7Days => MobileStrings.Last7DaysPeriod,
                HistoryFilterPeriod.Last30Days => MobileStrings.Last30DaysPeriod,
                HistoryFilterPeriod.Last90Days => MobileStrings.Last90DaysPeriod,
                HistoryFilterPeriod.Last365Days => MobileStrings.Last365DaysPeriod,
                HistoryFilterPeriod.All => MobileStrings.AllPeriod,
                _ => MobileStrings.CustomPeriod
            };
        }

        /// <summary>
        /// The value whose text is picked in the filter's spinner.
        /// </summary>
        protected override HistoryFilterPeriod TypedConvertBack(string value, object parameter)
        {
            // Enum.GetValues returns the values in order of their numbers, so when several periods
            // give the same text the first one wins. A text that matches none gives
            // default(HistoryFilterPeriod), the value numbered zero.
            return System.Array.Find(System.Enum.GetValues<HistoryFilterPeriod>(), option => TypedConvert(option, parameter) == value);
        }
    }
}
