namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement
{
    /// <summary>
    /// Steps of placing a drawing by two points: the first point, the second, then done.
    /// </summary>
    public enum TwoPointsPlacementState
    {
        PlacePointA,
        PlacePointB,
        Finished
    }
}
