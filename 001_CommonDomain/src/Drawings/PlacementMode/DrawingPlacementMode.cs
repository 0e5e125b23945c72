namespace Common.Domain.Drawings.PlacementMode
{
    public enum DrawingPlacementMode
    {
        /// <summary>
        /// The drawing is made and saved at once, away from the chart.
        /// </summary>
        Offline,

        /// <summary>
        /// The trader places a preview of the drawing on the chart first.
        /// </summary>
        OnChart
    }
}
