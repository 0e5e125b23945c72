using Common.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
    /// <summary>
    /// Places a new Fibonacci retracement: point A, then point B.
    /// </summary>
    public interface IFibonacciRetracementPlacementStrategy
    {
        IFibonacciRetracementRenderingModel CreatePrototype(IUIThreadFibonacciRetracement drawing,
                                                            Bounds screenBounds,
                                                            IUIThreadTransformationsProvider transformationsProvider,
                                                            IThreadSafeChartSymbol threadSafeSymbol);

        void MovePoint(IFibonacciRetracementRenderingModel renderingModel,
                       PixelCoordinates newCenterCoordinates,
                       IUIThreadTransformationsProvider transformationsProvider);

        /// <summary>
        /// Places the current point; true once the drawing is finished.
        /// </summary>
        bool PlacePoint(IFibonacciRetracementRenderingModel renderingModel);
    }
}
