using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.PriceAlerts;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Tools shown while a price alert line is selected: duplicate, edit and remove it.
    /// </summary>
    public interface IChartPriceAlertsToolsPanelViewModel : IViewModel
    {
        /// <summary>
        /// The selected alert line with its symbol's digits; null when none is selected.
        /// </summary>
        void Select(ChartPriceAlert priceAlert, int digits);

        ChartPriceAlert SelectedPriceAlert { get; }

        /// <summary>
        /// The edit sheet while editing, else null.
        /// </summary>
        IChartEditPriceAlertSheetViewModel EditSheetViewModel { get; }

        bool IsEditButtonSelected { get; }

        Color EditButtonBackgroundColor { get; }

        IMobileCommand DuplicateCommand { get; }

        IMobileCommand EditCommand { get; }

        IMobileCommand RemoveCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
