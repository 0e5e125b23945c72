namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    /// <summary>
    /// The column that the history is sorted by.
    /// </summary>
    public enum HistoryFilterSortByOptions
    {
        Time,
        Symbol,
        Volume,
        Price
    }
}
