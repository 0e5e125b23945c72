namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    /// <summary>
    /// A sheet tab named by a text rather than an icon.
    /// </summary>
    public interface IDrawingParametersSheetTextParameterViewModel : IDrawingParametersSheetParameterViewModel
    {
        string Title { get; }
    }
}
