/*
 * Drives the two-tap placement of a Fibonacci retracement on the chart. A prototype model starts
 * as a zero-length line at the screen centre in the PlacePointA state. MoveCurrentPoint drags the
 * shape for the current state, PlaceCurrentPoint advances PlacePointA to PlacePointB to Finished,
 * and IsDrawingFinished reports the last state. The levels service fills the levels when the model
 * is built and adjusts them after every move.
 */
using System;
using Common.Domain.Drawings.Selection;
using Common.Domain.Geometry;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
    [Export(InstanceKind.Scoped, typeof(IFibonacciRetracementPlacementStrategy))]
    public class FibonacciRetracementPlacementStrategy : DrawingPlacementStrategyBase<IUIThreadFibonacciRetracement, IFibonacciRetracementRenderingModel>, IFibonacciRetracementPlacementStrategy
    {
        private readonly IFibonacciLevelsService _levelsService;
        private readonly IThreePointsLineInteractionStrategy _threePointsLineInteractionStrategy;

        public FibonacciRetracementPlacementStrategy(IFibonacciLevelsService levelsService, IThreePointsLineInteractionStrategy threePointsLineInteractionStrategy)
        {
            _levelsService = levelsService;
            _threePointsLineInteractionStrategy = threePointsLineInteractionStrategy;
        }

        protected override IFibonacciRetracementRenderingModel CreatePrototypeRenderingModel(IUIThreadFibonacciRetracement drawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
        {
            // Both ends start at the centre, so on an 800 by 600 screen the start and end are both
            // (400, 300).
            double x = screenBounds.Width / 2;
            double y = screenBounds.Height / 2;
            PixelCoordinates startEndCoordinates = new PixelCoordinates(x, y);
            IFibonacciRetracementRenderingModel prototypeRenderingModel = CreateRenderingModel(drawing, startEndCoordinates, startEndCoordinates, threadSafeSymbol, transformationsProvider);
            // The middle marker is selected first, matching MoveCurrentPoint, which drags that
            // marker while point A is placed.
            prototypeRenderingModel.Select(new SelectedFibonacciRetracement(BeamSelectedShape.MiddleLine));
            // Required because a new rendering model defaults to Finished.
            prototypeRenderingModel.PlacementState = TwoPointsPlacementState.PlacePointA;
            return prototypeRenderingModel;
        }

        protected override void MoveCurrentPoint(IFibonacciRetracementRenderingModel renderingModel, PixelCoordinates newCenterCoordinates, IUIThreadTransformationsProvider uiThreadTransformationsProvider)
        {
            // Every handled state ends in the Finished case, so the levels are re-adjusted after
            // any move. A state outside the three throws.
            switch (renderingModel.PlacementState)
            {
                case TwoPointsPlacementState.PlacePointA:
                    // Which marker is passed depends on the step: the middle marker for point A,
                    // the end marker for point B.
                    _threePointsLineInteractionStrategy.MoveShape(renderingModel.PivotLineModel, renderingModel.PivotLineModel.MiddleMarkerShape, newCenterCoordinates);
                    goto case TwoPointsPlacementState.Finished;
                case TwoPointsPlacementState.PlacePointB:
                    _threePointsLineInteractionStrategy.MoveShape(renderingModel.PivotLineModel, renderingModel.PivotLineModel.EndMarkerShape, newCenterCoordinates);
                    goto case TwoPointsPlacementState.Finished;
                default:
                    throw new ArgumentOutOfRangeException();
                case TwoPointsPlacementState.Finished:
                    _levelsService.AdjustLevels(renderingModel, uiThreadTransformationsProvider);
                    break;
            }
        }

        /// <summary>
        /// Each call advances one step. A selects the end marker and moves to B, B clears the
        /// selection and finishes, and Finished stays as it is.
        /// </summary>
        protected override void PlaceCurrentPoint(IFibonacciRetracementRenderingModel renderingModel)
        {
            switch (renderingModel.PlacementState)
            {
                case TwoPointsPlacementState.PlacePointA:
                    renderingModel.Select(new SelectedFibonacciRetracement(BeamSelectedShape.EndMarker));
                    renderingModel.PlacementState = TwoPointsPlacementState.PlacePointB;
                    break;
                case TwoPointsPlacementState.PlacePointB:
                    renderingModel.Select(SelectedShape.Nothing);
                    renderingModel.PlacementState = TwoPointsPlacementState.Finished;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
                case TwoPointsPlacementState.Finished:
                    break;
            }
        }

        /// <summary>
        /// Placement ends when the state is Finished, which PlaceCurrentPoint sets after point B.
        /// </summary>
        protected override bool IsDrawingFinished(IFibonacciRetracementRenderingModel renderingModel)
        {
            return renderingModel.PlacementState == TwoPointsPlacementState.Finished;
        }

        /// <summary>
        /// Builds the pivot line through the line strategy and wraps it with the drawing's id and
        /// the symbol. It then lets the levels service populate the model from the drawing before
        /// returning it.
        /// </summary>
        private IFibonacciRetracementRenderingModel CreateRenderingModel(IUIThreadFibonacciRetracement drawing, PixelCoordinates startCoordinates, PixelCoordinates endCoordinates, IThreadSafeChartSymbol threadSafeSymbol, IUIThreadTransformationsProvider uiThreadTransformationsProvider)
        {
            IThreePointsLineModel pivotLineModel = _threePointsLineInteractionStrategy.CreateRenderingModel(startCoordinates, endCoordinates);
            FibonacciRetracementRenderingModel renderingModel = new FibonacciRetracementRenderingModel(drawing.DrawingId, pivotLineModel, threadSafeSymbol);
            _levelsService.UpdateRenderingModel(renderingModel, drawing, uiThreadTransformationsProvider);
            return renderingModel;
        }
    }
}
