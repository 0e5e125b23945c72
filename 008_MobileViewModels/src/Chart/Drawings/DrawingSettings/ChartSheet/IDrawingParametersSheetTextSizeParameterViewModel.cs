namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    /// <summary>
    /// The sheet tab showing a text drawing's font size.
    /// </summary>
    public interface IDrawingParametersSheetTextSizeParameterViewModel : IDrawingParametersSheetParameterViewModel
    {
        int TextSize { get; }
    }
}
