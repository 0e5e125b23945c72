using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Selection;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings
{
    public interface IRectangleSelectedPointPositionDetectionService
    {
        /// <summary>
        /// The corner at which the given point of the rectangle lies now.
        /// </summary>
        RectangleSelectedPointPosition GetPointPosition(IMainThreadRectangle rectangle, RectangleSelectedShape point);
    }
}
