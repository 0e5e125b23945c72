using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// A chart sheet with a row of a drawing's parameters; the selected one lists its settings.
    /// </summary>
    public interface IDrawingParametersSheetViewModel : IViewModel
    {
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        IEnumerable<IDrawingParametersSheetParameterViewModel> Parameters { get; }

        IDrawingParametersSheetParameterViewModel SelectedParameter { get; }
    }
}
