/*
 * Builds a drawing coordinates sheet with two parameters, the start point first and the end point
 * second, each holding a single price editor. Both parameters are made by CreatePoint before the
 * base constructor runs, so the base class receives them already wired to the drawing. An edited
 * price is written back by rebuilding both points and passing them to SetPointsFromMainThread; the
 * point's time is kept.
 */
using Common.Domain.Chart;
using Common.Domain.Drawings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// A tab for each of the drawing's two points, listing its price; a price edited there moves
    /// the point, and the repository saves the drawing.
    /// </summary>
    public sealed class DrawingCoordinatesSheetViewModel : DrawingParametersSheetViewModelBase, IDrawingCoordinatesSheetViewModel
    {
        public DrawingCoordinatesSheetViewModel(IMobileRelayCommandFactory commandFactory, IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
            IMainThreadDrawing drawing, int digits)
            : base(mainThreadChartColorsViewModel, new[]
            {
                CreatePoint(commandFactory, mainThreadChartColorsViewModel, drawing, digits, true),
                CreatePoint(commandFactory, mainThreadChartColorsViewModel, drawing, digits, false)
            })
        {
        }

        private static DrawingParametersSheetParameterViewModel CreatePoint(IMobileRelayCommandFactory commandFactory, IMainThreadChartColorsViewModel colors,
            IMainThreadDrawing drawing, int digits, bool isStart)
        {
            // Local function captured by the price editor. It runs on each edit, with isStart
            // choosing which point it moves.
            void SetPrice(decimal price)
            {
                // Both points are read from the memento at edit time rather than at creation, so a
                // move of the other point made in the meantime is passed back unchanged.
                var (start, end) = (drawing.Memento.StartPoint, drawing.Memento.EndPoint);
                // Only the chosen point changes. Example: with start (1.10, t1) and end (1.30,
                // t2), editing the start to 1.25 passes (1.25, t1) and (1.30, t2). The decimal
                // price is cast to double for Point.
                drawing.SetPointsFromMainThread(isStart ? new Point((double)price, start.DateTime) : start, isStart ? end : new Point((double)price, end.DateTime));
            }

            // Read once as CreatePoint runs and captured by the editor factory below.
            var point = isStart ? drawing.Memento.StartPoint : drawing.Memento.EndPoint;
            // The parameter receives a factory for its contained editors rather than the editors
            // themselves. The price editor accepts values from 0 up to decimal.MaxValue, shown
            // with the given digits, and reports changes to SetPrice. The icon is One for the
            // start point and Two for the end point.
            return new DrawingParametersSheetParameterViewModel(commandFactory,
                () => new[] { new PipsParameterViewModel(colors, MobileStrings.Price, (decimal)point.Price, 0, decimal.MaxValue, digits, SetPrice) },
                isStart ? SheetDrawingParameterIcon.One : SheetDrawingParameterIcon.Two, colors);
        }
    }
}
