namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    /// <summary>
    /// The time span whose deals the history shows; Custom takes its dates from the filter.
    /// </summary>
    public enum HistoryFilterPeriod
    {
        LastDay,
        Last7Days,
        Last30Days,
        Last90Days,
        Last365Days,
        All,
        Custom
    }
}
