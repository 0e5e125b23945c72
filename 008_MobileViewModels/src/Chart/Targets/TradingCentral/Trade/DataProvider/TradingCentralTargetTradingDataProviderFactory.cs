using Common.Domain.Trading.Signals.Common;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider
{
    /// <summary>
    /// The signal's target is the take profit and its stop price the stop loss.
    /// </summary>
    [Export(typeof(ITradingCentralTargetTradingDataProviderFactory))]
    public sealed class TradingCentralTargetTradingDataProviderFactory : ITradingCentralTargetTradingDataProviderFactory
    {
        public ITargetTradingDataProvider Create(ITargetConstantContext<ITradingCentralTarget> targetContext)
        {
            var target = targetContext.Value;
            return new TargetTradingDataProvider(target.IsRising, target.StopPrice, target.TargetPrice);
        }
    }
}
