using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// The chart sheet listing the levels of the selected drawing.
    /// </summary>
    public interface IDrawingLevelsSheetViewModel : IViewModel
    {
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        IEnumerable<IParameterViewModel> Parameters { get; }
    }
}
