/*
 * Holds a shared constant for Fibonacci retracement drawings and the rendering model they use. The
 * model has a pivot line through three points, a settable array of level models, the thread-safe
 * chart symbol, and a settable two-point placement state.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Points;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
    public static class FibonacciRetracementConstants
    {
        public const int WidthRation = 3;
    }

    public interface IFibonacciRetracementRenderingModel : IRenderingModel
    {
        IThreePointsLineModel PivotLineModel { get; }
        ILevelRenderingModel[] Levels { get; set; }
        IThreadSafeChartSymbol ThreadSafeSymbol { get; }
        TwoPointsPlacementState PlacementState { get; set; }
    }
}
