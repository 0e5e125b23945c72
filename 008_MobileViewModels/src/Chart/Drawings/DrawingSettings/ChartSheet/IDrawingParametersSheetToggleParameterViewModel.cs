using System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    /// <summary>
    /// Sheet entry that switches one setting of the drawing on and off.
    /// </summary>
    public interface IDrawingParametersSheetToggleParameterViewModel : IDrawingParametersSheetParameterViewModel, IDisposable
    {
        bool ParameterChecked { get; }
    }
}
