using Common.Domain.Chart;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
    public interface ILineParametersFactory
    {
        /// <summary>
        /// The stroke of a Fibonacci retracement's pivot line.
        /// </summary>
        LineParameters CreateForPivotLine(IUIThreadFibonacciRetracement drawing);
    }
}
