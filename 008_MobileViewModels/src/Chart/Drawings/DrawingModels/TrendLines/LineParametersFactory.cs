using Common.Domain.Chart;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
    [Export(InstanceKind.Singleton, typeof(ILineParametersFactory))]
    public sealed class LineParametersFactory : ILineParametersFactory
    {
        private const double PivotLineWidthInDiu = 1d;
        private const int PivotLineDash = 3;

        /// <summary>
        /// A thin dashed line in the drawing's colour, so the pivot stands apart from the levels.
        /// </summary>
        public LineParameters CreateForPivotLine(IUIThreadFibonacciRetracement drawing)
        {
            return new LineParameters(drawing.Color, PivotLineWidthInDiu, PivotLineDash);
        }
    }
}
