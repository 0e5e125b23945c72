namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// The chart sheet editing the points of the selected drawing.
    /// </summary>
    public interface IDrawingCoordinatesSheetViewModel : IDrawingParametersSheetViewModel
    {
    }
}
