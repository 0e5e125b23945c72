namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// The chart sheet editing the price and time levels of the selected drawing.
    /// </summary>
    public interface IPriceTimeLevelsSheetViewModel : IDrawingParametersSheetViewModel
    {
    }
}
