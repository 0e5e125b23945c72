using System;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Selection;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings
{
    /// <summary>
    /// The start point is at the top when its price is not below the end point's, and at the left
    /// when its time is not after it; the end point always lies at the opposite corner.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IRectangleSelectedPointPositionDetectionService))]
    public sealed class RectangleSelectedPointPositionDetectionService : IRectangleSelectedPointPositionDetectionService
    {
        public RectangleSelectedPointPosition GetPointPosition(IMainThreadRectangle rectangle, RectangleSelectedShape point)
        {
            var isTop = rectangle.StartPoint.Price >= rectangle.EndPoint.Price;
            var isLeft = rectangle.StartPoint.DateTime <= rectangle.EndPoint.DateTime;
            switch (point)
            {
                case RectangleSelectedShape.StartPoint:
                    break;
                case RectangleSelectedShape.EndPoint:
                    isTop = !isTop;
                    isLeft = !isLeft;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(point), point, null);
            }

            return isTop
                ? isLeft ? RectangleSelectedPointPosition.TopLeft : RectangleSelectedPointPosition.TopRight
                : isLeft ? RectangleSelectedPointPosition.BottomLeft : RectangleSelectedPointPosition.BottomRight;
        }
    }
}
