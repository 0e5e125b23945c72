using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
    /// <summary>
    /// Lays out a Fibonacci retracement's level lines from its pivot line.
    /// </summary>
    public interface IFibonacciLevelsService
    {
        /// <summary>
        /// Rebuilds the levels from the drawing's displayed levels, then lays them out.
        /// </summary>
        void UpdateRenderingModel(IFibonacciRetracementRenderingModel renderingModel,
                                  IUIThreadFibonacciRetracement drawing,
                                  IUIThreadTransformationsProvider transformationsProvider);

        /// <summary>
        /// Lays the present levels out again after the pivot line moved.
        /// </summary>
        void AdjustLevels(IFibonacciRetracementRenderingModel renderingModel,
                          IUIThreadTransformationsProvider transformationsProvider);
    }
}
