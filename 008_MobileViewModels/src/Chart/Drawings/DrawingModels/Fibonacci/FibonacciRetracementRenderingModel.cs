/*
 * Holds the render state of one Fibonacci retracement: a three-point pivot line, its levels,
 * placement state, lock flag and the one selected shape. Select always clears every marker and the
 * line first, then marks the shape named by a SelectedFibonacciRetracement and records it in
 * SelectedShape.
 */
using Common.Domain.Drawings;
using Common.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
    public sealed class FibonacciRetracementRenderingModel : IFibonacciRetracementRenderingModel
    {
        public FibonacciRetracementRenderingModel(string instanceId, IThreePointsLineModel pivotLineModel, IThreadSafeChartSymbol threadSafeSymbol)
        {
            InstanceId = instanceId;
            PivotLineModel = pivotLineModel;
            ThreadSafeSymbol = threadSafeSymbol;
        }

        public string InstanceId { get; }
        public bool IsLocked { get; set; }

        /// <summary>
        /// The reported bounds are the line's boundary passed through IncreaseWidth(WidthRation), not
        /// the raw line bounds.
        /// </summary>
        public Bounds Boundary => PivotLineModel.LineShape.Boundary.IncreaseWidth(FibonacciRetracementConstants.WidthRation);

        public UIThreadDrawingType DrawingType { get; } = UIThreadDrawingType.FibonacciRetracement;

        public IThreePointsLineModel PivotLineModel { get; }

        public IThreadSafeChartSymbol ThreadSafeSymbol { get; }

        /// <summary>
        /// A model built outside placement counts as finished; the placement strategy sets
        /// PlacePointA itself.
        /// </summary>
        public TwoPointsPlacementState PlacementState { get; set; } = TwoPointsPlacementState.Finished;

        /// <summary>
        /// Starts as an empty array, not null, so levels can be enumerated before the levels
        /// service fills them.
        /// </summary>
        public ILevelRenderingModel[] Levels { get; set; } = new ILevelRenderingModel[0];

        public void Select(SelectedShape selectedShape)
        {
            // Clearing first keeps at most one shape selected. Any other SelectedShape, such as
            // SelectedShape.Nothing, leaves everything deselected and SelectedShape null.
            Deselect();

            if (selectedShape is SelectedFibonacciRetracement selectedFibonacciRetracement)
            {
                switch (selectedFibonacciRetracement.Value)
                {
                    case BeamSelectedShape.StartMarker:
                        PivotLineModel.StartMarkerShape.IsSelected = true;
                        SelectedShape = PivotLineModel.StartMarkerShape;
                        break;
                    case BeamSelectedShape.MiddleLine:
                        PivotLineModel.MiddleMarkerShape.IsSelected = true;
                        SelectedShape = PivotLineModel.MiddleMarkerShape;
                        break;
                    case BeamSelectedShape.EndMarker:
                        PivotLineModel.EndMarkerShape.IsSelected = true;
                        SelectedShape = PivotLineModel.EndMarkerShape;
                        break;
                    case BeamSelectedShape.Line:
                        PivotLineModel.LineShape.IsSelected = true;
                        SelectedShape = PivotLineModel.LineShape;
                        break;
                    // An unknown value throws after Deselect has run, so the model is left with
                    // nothing selected.
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Null whenever nothing is selected; otherwise the same object as the flagged marker or
        /// line.
        /// </summary>
        public IShape SelectedShape { get; private set; }

        /// <summary>
        /// Resets the line and all three markers, not only the shape that was selected before.
        /// </summary>
        private void Deselect()
        {
            SelectedShape = null;
            PivotLineModel.LineShape.IsSelected = false;
            PivotLineModel.StartMarkerShape.IsSelected = false;
            PivotLineModel.MiddleMarkerShape.IsSelected = false;
            PivotLineModel.EndMarkerShape.IsSelected = false;
        }
    }
}
