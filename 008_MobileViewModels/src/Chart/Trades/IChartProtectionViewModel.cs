using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// A protection (stop loss or take profit) on the chart; its dirty price is the price it is being
    /// dragged to and that is not applied yet, null when it is not being moved.
    /// </summary>
    public interface IChartProtectionViewModel : INotifyPropertyChanged
    {
        decimal? DirtyPrice { get; }
    }
}
