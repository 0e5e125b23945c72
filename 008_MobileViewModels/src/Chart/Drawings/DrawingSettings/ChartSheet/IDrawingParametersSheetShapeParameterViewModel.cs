using System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    /// <summary>
    /// Sheet entry that selects one shape of the drawing.
    /// </summary>
    public interface IDrawingParametersSheetShapeParameterViewModel : IDrawingParametersSheetParameterViewModel, IDisposable
    {
    }
}
