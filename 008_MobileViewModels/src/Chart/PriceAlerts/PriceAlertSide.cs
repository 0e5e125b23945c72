namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// The quote a price alert watches.
    /// </summary>
    public enum PriceAlertSide
    {
        Bid,
        Ask
    }
}
