using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// The identity server's price alerts of the charted symbol: created, moved to another price and
    /// removed there.
    /// </summary>
    public interface IChartPriceAlertsService
    {
        Task CreateAsync(PriceAlertSide side, decimal price);

        Task ModifyAsync(ChartPriceAlert priceAlert, decimal price);

        Task RemoveAsync(ChartPriceAlert priceAlert);
    }
}
