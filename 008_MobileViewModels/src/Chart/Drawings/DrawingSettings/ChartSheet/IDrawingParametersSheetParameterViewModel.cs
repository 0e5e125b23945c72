using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    /// <summary>
    /// An entry of a drawing's settings sheet: an icon to tap, shown selected or not.
    /// </summary>
    public interface IDrawingParametersSheetParameterViewModel : IViewModel
    {
        IEnumerable<IParameterViewModel> ContainedParameters { get; }
        IMobileCommand TapCommand { get; }
        SheetDrawingParameterIcon Icon { get; }
        bool IsGroupStarter { get; }
        bool IsSelected { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
