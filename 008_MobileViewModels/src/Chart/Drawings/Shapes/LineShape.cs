/*
 * Holds a selectable line's two pixel endpoints and works out its bounding box from them on every
 * read, so moving an endpoint needs no further update.
 */
using Common.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    /// <summary>
    /// A straight line between two screen points.
    /// </summary>
    public sealed class LineShape : IShape
    {
        public PixelCoordinates StartPixelCoordinates { get; set; }
        public PixelCoordinates EndPixelCoordinates { get; set; }
        public bool IsSelected { get; set; }

        public Bounds Boundary => Bounds.FromPoints(StartPixelCoordinates, EndPixelCoordinates);
    }
}
