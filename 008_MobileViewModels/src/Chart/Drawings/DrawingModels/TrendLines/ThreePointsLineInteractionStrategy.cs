/*
 * Handles creating, hitting and dragging a line that has markers at its start, middle and end.
 * SetPoints is the only method that writes pixel positions, and it always keeps the markers on the
 * line's ends and midpoint. Creation, dragging and re-projection after the chart's transformations
 * change all go through it. GetTappedShape decides what a touch hits and prefers the nearest
 * marker over the line. MoveShape then moves that shape, where an end marker moves one end and the
 * middle marker or the line shifts both ends alike.
 */
using System;
using Common.Domain.Chart;
using Common.Domain.Geometry;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Points;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
    [Export(InstanceKind.Singleton, typeof(IThreePointsLineInteractionStrategy))]
    public sealed class ThreePointsLineInteractionStrategy : IThreePointsLineInteractionStrategy
    {
        /// <summary>
        /// How far from a marker or the line a tap still hits it.
        /// </summary>
        private const double MaxTapDistanceInDiu = 20d;

        public bool IsNewDrawing(UIThreadPoint startPoint, UIThreadPoint endPoint)
        {
            // A default date on either point means that point has no time yet, so the line counts
            // as new.
            return startPoint.DateTime == default || endPoint.DateTime == default;
        }

        public IThreePointsLineModel CreateRenderingModel(PixelCoordinates startCoordinates, PixelCoordinates endCoordinates)
        {
            var renderingModel = new ThreePointsLineModel();
            SetPoints(renderingModel, startCoordinates, endCoordinates);
            return renderingModel;
        }

        public void UpdateRenderingModel(IThreePointsLineModel renderingModel, bool isExtended, LineParameters lineParameters)
        {
            renderingModel.IsExtended = isExtended;
            renderingModel.LineParameters = lineParameters;
        }

        public IShape GetTappedShape(IThreePointsLineModel renderingModel, PixelCoordinates pixelCoordinates)
        {
            // Starts as the hit radius, then shrinks to the closest marker distance found so far.
            var maxDistance = MaxTapDistanceInDiu.ToPixels();
            IShape tappedShape = null;
            foreach (var marker in new[] { renderingModel.StartMarkerShape, renderingModel.MiddleMarkerShape, renderingModel.EndMarkerShape })
            {
                var distance = Distance(marker.CenterPixelCoordinates, pixelCoordinates);
                // The shrinking limit picks the closest marker, and a later marker at an exactly
                // equal distance wins; for example, markers at 5 and 12 pixels leave the limit at
                // 5 and the first marker chosen.
                if (distance <= maxDistance)
                {
                    tappedShape = marker;
                    maxDistance = distance;
                }
            }

            if (tappedShape != null)
            {
                return tappedShape;
            }

            // Reached only when no marker is hit, so maxDistance here is still the full radius.
            var line = renderingModel.LineShape;
            return DistanceToSegment(pixelCoordinates, line.StartPixelCoordinates, line.EndPixelCoordinates) <= maxDistance
                ? line
                : null;
        }

        public void MoveShape(IThreePointsLineModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates)
        {
            var start = renderingModel.LineShape.StartPixelCoordinates;
            var end = renderingModel.LineShape.EndPixelCoordinates;

            // Shapes are matched by reference, so only this model's own shape instances are
            // recognised and any other shape throws.
            if (shape == renderingModel.StartMarkerShape)
            {
                SetPoints(renderingModel, newCenterCoordinates, end);
            }
            else if (shape == renderingModel.EndMarkerShape)
            {
                SetPoints(renderingModel, start, newCenterCoordinates);
            }
            else if (shape == renderingModel.MiddleMarkerShape || shape == renderingModel.LineShape)
            {
                // Shift that moves the midpoint onto the touch; for example, ends (0,0) and
                // (100,40) with a touch at (60,30) give dx 10 and dy 10.
                var dx = newCenterCoordinates.X - (start.X + end.X) / 2;
                var dy = newCenterCoordinates.Y - (start.Y + end.Y) / 2;
                SetPoints(renderingModel,
                          new PixelCoordinates(start.X + dx, start.Y + dy),
                          new PixelCoordinates(end.X + dx, end.Y + dy));
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(shape));
            }
        }

        public void HandleTransformationChanges(IThreePointsLineModel renderingModel,
                                                UIThreadPoint startPoint,
                                                UIThreadPoint endPoint,
                                                IUIThreadTransformationsProvider transformationsProvider)
        {
            // Pixels are recomputed from the stored price and time points, so the line follows the
            // chart when its transformations change.
            SetPoints(renderingModel,
                      transformationsProvider.GetPixelCoordinates(new Point(startPoint.Price, startPoint.DateTime)),
                      transformationsProvider.GetPixelCoordinates(new Point(endPoint.Price, endPoint.DateTime)));
        }

        private static void SetPoints(IThreePointsLineModel renderingModel, PixelCoordinates start, PixelCoordinates end)
        {
            renderingModel.LineShape.StartPixelCoordinates = start;
            renderingModel.LineShape.EndPixelCoordinates = end;
            renderingModel.StartMarkerShape.CenterPixelCoordinates = start;
            renderingModel.MiddleMarkerShape.CenterPixelCoordinates = new PixelCoordinates((start.X + end.X) / 2, (start.Y + end.Y) / 2);
            renderingModel.EndMarkerShape.CenterPixelCoordinates = end;
        }

        private static double Distance(PixelCoordinates first, PixelCoordinates second)
        {
            return Math.Sqrt((first.X - second.X) * (first.X - second.X) + (first.Y - second.Y) * (first.Y - second.Y));
        }

        private static double DistanceToSegment(PixelCoordinates point, PixelCoordinates start, PixelCoordinates end)
        {
            var dx = end.X - start.X;
            var dy = end.Y - start.Y;
            // Zero only when both ends coincide; t is then 0 and the distance is measured to that
            // single point, which avoids dividing by zero.
            var lengthSquared = dx * dx + dy * dy;
            // The share of the segment at which the point's projection falls, kept on the segment.
            var t = lengthSquared == 0 ? 0 : Math.Clamp(((point.X - start.X) * dx + (point.Y - start.Y) * dy) / lengthSquared, 0, 1);
            // Example: for segment (0,0)–(10,0) and point (5,3), t is 0.5, the nearest point is
            // (5,0) and the distance is 3.
            return Distance(point, new PixelCoordinates(start.X + t * dx, start.Y + t * dy));
        }
    }
}
