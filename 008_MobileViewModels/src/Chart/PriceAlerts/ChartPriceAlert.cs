namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// A price alert of the charted symbol, as its line on the chart shows it.
    /// </summary>
    public sealed class ChartPriceAlert
    {
        public ChartPriceAlert(long id, PriceAlertSide side, decimal price)
        {
            Id = id;
            Side = side;
            Price = price;
        }

        public long Id { get; }

        public PriceAlertSide Side { get; }

        public decimal Price { get; }
    }
}
