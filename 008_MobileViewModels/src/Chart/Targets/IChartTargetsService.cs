using System.Threading.Tasks;
using Common.Domain.Trading.Signals.Bbsp;
using Common.Domain.Trading.Signals.Common;

namespace Mobile.ViewModels.Chart.Targets
{
    /// <summary>
    /// The analysts' signals on the chart's symbol, which its target sheets show.
    /// </summary>
    public interface IChartTargetsService
    {
        /// <summary>
        /// Completes once the server has answered; each signal is null when the symbol has none.
        /// </summary>
        Task<(ITradingCentralTarget TradingCentral, IBbspTarget Bbsp)> GetTargetsAsync();
    }
}
