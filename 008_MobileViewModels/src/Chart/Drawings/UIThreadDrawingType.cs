namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// The kinds of drawing that the UI thread renders.
    /// </summary>
    public enum UIThreadDrawingType
    {
        FibonacciRetracement
    }
}
