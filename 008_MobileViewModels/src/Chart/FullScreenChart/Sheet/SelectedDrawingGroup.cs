namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The tab of the drawings sheet whose drawings are shown.
    /// </summary>
    public enum SelectedDrawingGroup
    {
        Lines,
        PriceAdvisors,
        Figures,
        Fibonacci,
        Shapes
    }
}
