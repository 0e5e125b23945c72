/*
 * Holds the line and its three marker shapes, which are created once and never replaced, so
 * strategies move them by setting their coordinates.
 */
using Common.Domain.Chart;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
    public sealed class ThreePointsLineModel : IThreePointsLineModel
    {
        public LineShape LineShape { get; } = new LineShape();
        public MarkerShape StartMarkerShape { get; } = new MarkerShape();
        public MarkerShape MiddleMarkerShape { get; } = new MarkerShape();
        public MarkerShape EndMarkerShape { get; } = new MarkerShape();
        public bool IsExtended { get; set; }
        public LineParameters LineParameters { get; set; }
    }
}
