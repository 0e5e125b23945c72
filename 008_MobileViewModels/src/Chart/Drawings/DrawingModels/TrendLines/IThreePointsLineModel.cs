using Common.Domain.Chart;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
    /// <summary>
    /// A line with a marker at each end and one in the middle.
    /// </summary>
    public interface IThreePointsLineModel
    {
        LineShape LineShape { get; }
        MarkerShape StartMarkerShape { get; }
        MarkerShape MiddleMarkerShape { get; }
        MarkerShape EndMarkerShape { get; }

        /// <summary>
        /// Whether the line runs on past its end point.
        /// </summary>
        bool IsExtended { get; set; }

        LineParameters LineParameters { get; set; }
    }
}
