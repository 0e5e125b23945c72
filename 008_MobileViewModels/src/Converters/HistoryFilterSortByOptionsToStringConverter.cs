using Core.Binding.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// The text of the column the history is sorted by; a single shared instance.
    /// </summary>
    public sealed class HistoryFilterSortByOptionsToStringConverter : ValueConverter<HistoryFilterSortByOptions, string>
    {
        public static readonly HistoryFilterSortByOptionsToStringConverter Instance = new HistoryFilterSortByOptionsToStringConverter();

        private HistoryFilterSortByOptionsToStringConverter()
        {
        }

        protected override string TypedConvert(HistoryFilterSortByOptions value, object parameter)
        {
            return value switch
            {
                HistoryFilterSortByOptions.Symbol => MobileStrings.Symbol,
                HistoryFilterSortByOptions.Volume => MobileStrings.Volume,
                HistoryFilterSortByOptions.Price => MobileStrings.Price,
                _ => MobileStrings.Time
            };
        }

        /// <summary>
        /// The value whose text is picked in the filter's spinner.
        /// </summary>
        protected override HistoryFilterSortByOptions TypedConvertBack(string value, object parameter)
        {
            return System.Array.Find(System.Enum.GetValues<HistoryFilterSortByOptions>(), option => TypedConvert(option, parameter) == value);
        }
    }
}
