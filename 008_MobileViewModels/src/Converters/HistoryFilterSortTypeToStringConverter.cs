using Core.Binding.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// The text of the order of the history; a single shared instance.
    /// </summary>
    public sealed class HistoryFilterSortTypeToStringConverter : ValueConverter<HistoryFilterSortType, string>
    {
        public static readonly HistoryFilterSortTypeToStringConverter Instance = new HistoryFilterSortTypeToStringConverter();

        private HistoryFilterSortTypeToStringConverter()
        {
        }

        protected override string TypedConvert(HistoryFilterSortType value, object parameter)
        {
            return value switch
            {
                HistoryFilterSortType.Ascending => MobileStrings.Ascending,
                _ => MobileStrings.Descending
            };
        }

        /// <summary>
        /// The value whose text is picked in the filter's spinner.
        /// </summary>
        protected override HistoryFilterSortType TypedConvertBack(string value, object parameter)
        {
            return System.Array.Find(System.Enum.GetValues<HistoryFilterSortType>(), option => TypedConvert(option, parameter) == value);
        }
    }
}
