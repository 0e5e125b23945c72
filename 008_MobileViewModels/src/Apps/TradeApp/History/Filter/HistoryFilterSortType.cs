/*
 * The directions in which the history filter can sort entries.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    public enum HistoryFilterSortType
    {
        Descending,
        Ascending
    }
}
