using Common.Domain.Chart;
using Common.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Geometry
{
    /// <summary>
    /// The chart view's current mapping between chart points (price, time) and screen pixels,
    /// read on the UI thread.
    /// </summary>
    public interface IUIThreadTransformationsProvider
    {
        PixelCoordinates GetPixelCoordinates(Point point);

        Point GetPoint(PixelCoordinates pixelCoordinates);
    }
}
