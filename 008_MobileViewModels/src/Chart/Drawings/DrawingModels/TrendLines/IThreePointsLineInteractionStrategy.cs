using Common.Domain.Chart;
using Common.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Points;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
    /// <summary>
    /// Builds, taps and drags a three-point line; drawings made of such a line hand it this work.
    /// </summary>
    public interface IThreePointsLineInteractionStrategy
    {
        /// <summary>
        /// True while the drawing has no usable points, that is a point without a time.
        /// </summary>
        bool IsNewDrawing(UIThreadPoint startPoint, UIThreadPoint endPoint);

        IThreePointsLineModel CreateRenderingModel(PixelCoordinates startCoordinates, PixelCoordinates endCoordinates);

        void UpdateRenderingModel(IThreePointsLineModel renderingModel, bool isExtended, LineParameters lineParameters);

        /// <summary>
        /// The marker nearest the tap within reach, else the line when the tap is near it, else null.
        /// </summary>
        IShape GetTappedShape(IThreePointsLineModel renderingModel, PixelCoordinates pixelCoordinates);

        /// <summary>
        /// An end marker moves its end; the middle marker or the line moves the whole line so that
        /// its middle lies at <paramref name="newCenterCoordinates"/>.
        /// </summary>
        void MoveShape(IThreePointsLineModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates);

        void HandleTransformationChanges(IThreePointsLineModel renderingModel,
                                         UIThreadPoint startPoint,
                                         UIThreadPoint endPoint,
                                         IUIThreadTransformationsProvider transformationsProvider);
    }
}
