using Common.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    /// <summary>
    /// A round handle on a drawing, dragged to move a point.
    /// </summary>
    public sealed class MarkerShape : IShape
    {
        public PixelCoordinates CenterPixelCoordinates { get; set; }
        public bool IsSelected { get; set; }
    }
}
