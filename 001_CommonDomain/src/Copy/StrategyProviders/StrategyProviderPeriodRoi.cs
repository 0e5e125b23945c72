using Common.Domain.Copy.Roi;

namespace Common.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// A strategy's return over one period, as a rate (0.125 is 12.5 %).
    /// </summary>
    public sealed class StrategyProviderPeriodRoi
    {
        public StrategyProviderPeriodRoi(StrategyRoiPeriod timeFrameRoi, decimal roi)
        {
            TimeFrameRoi = timeFrameRoi;
            Roi = roi;
        }

        public StrategyRoiPeriod TimeFrameRoi { get; }

        public decimal Roi { get; }
    }
}
