using System;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider
{
    /// <summary>
    /// The entry and exit levels a trading signal proposes, for the trade form.
    /// </summary>
    public interface ITargetTradingDataProvider : IDisposable
    {
    }
}
