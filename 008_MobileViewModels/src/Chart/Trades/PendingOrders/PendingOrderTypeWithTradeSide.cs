namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    /// <summary>
    /// A pending order's side and kind; plain Buy and Sell are limit orders.
    /// </summary>
    public enum PendingOrderTypeWithTradeSide
    {
        Buy,
        Sell,
        BuyStop,
        SellStop,
        BuyStopLimit,
        SellStopLimit
    }
}
