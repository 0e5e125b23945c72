namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// The kind of order the order screen places.
    /// </summary>
    public enum OrderType
    {
        Market,
        Limit,
        Stop,
        StopLimit
    }
}
