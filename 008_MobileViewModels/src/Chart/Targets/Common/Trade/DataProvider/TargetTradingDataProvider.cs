namespace Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider
{
    /// <summary>
    /// Levels read once from a signal, which does not change while its screen is open.
    /// </summary>
    public sealed class TargetTradingDataProvider : ITargetTradingDataProvider
    {
        public TargetTradingDataProvider(bool? isRising, decimal? stopLossPrice, decimal? takeProfitPrice)
        {
            IsRising = isRising;
            StopLossPrice = stopLossPrice;
            TakeProfitPrice = takeProfitPrice;
        }

        public bool? IsRising { get; }

        public decimal? StopLossPrice { get; }

        public decimal? TakeProfitPrice { get; }

        public void Dispose()
        {
        }
    }
}
