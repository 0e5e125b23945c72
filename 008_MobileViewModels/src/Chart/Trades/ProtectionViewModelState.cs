namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// The state of a stop loss or take profit on the chart.
    /// </summary>
    public enum ProtectionViewModelState
    {
        Default,
        Empty,
        New,
        Added,
        Pending,
        Rejected
    }
}
