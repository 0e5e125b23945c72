using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
    /// <summary>
    /// The banner over the chart that shows one short message until it is tapped away.
    /// </summary>
    public interface IChartAlertsPanelViewModel : IViewModel
    {
        string Title { get; }

        AlertMessageIcon Icon { get; }

        bool IsVisible { get; }

        IMobileCommand HideAlertCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        /// <summary>
        /// Shows <paramref name="title"/>, replacing any message still shown.
        /// </summary>
        void ShowAlert(string title, AlertMessageIcon icon);
    }
}
