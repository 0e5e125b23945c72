using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The trading server's side of the order and position lines drawn on the chart: each call
    /// acts on the line with that id.
    /// </summary>
    public interface IChartTradingLinesService
    {
        void EditOrder(long orderId);

        Task CancelOrderAsync(long orderId);

        void EditPosition(long positionId);

        Task DoublePositionAsync(long positionId);

        Task ReversePositionAsync(long positionId);

        Task ClosePositionAsync(long positionId);
    }
}
