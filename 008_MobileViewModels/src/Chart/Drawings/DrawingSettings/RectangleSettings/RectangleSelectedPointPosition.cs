namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings
{
    /// <summary>
    /// The corner of the rectangle at which one of its points lies.
    /// </summary>
    public enum RectangleSelectedPointPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
