/*
 * Builds and keeps up to date the on-screen rendering model of a Fibonacci retracement drawing.
 * The pivot line, with its start and end handles, is handled by the three-point line strategy, and
 * the level lines are handled by the levels service. A model is made in one of two ways: a
 * brand-new drawing gets a default diagonal placement inside the screen bounds, and an existing
 * one has its stored price/time points converted to pixels. Both ways end in the private
 * CreateRenderingModel, which builds the pivot line first and then has the levels service fill in
 * the levels. Whenever the pivot line changes, whether by a drag or by a chart transformation, the
 * levels are adjusted afterwards. UpdateDrawingPoints turns the pivot line's pixel ends back into
 * price and time on the drawing.
 */
using System;

using Common.Domain.Chart;
using Common.Domain.Drawings;
using Common.Domain.Geometry;

using Core.Container.Attributes;

using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
    /// <summary>
    /// Registered per dependency under the "Chart" scope, so each resolution of the interface gets
    /// its own strategy instance.
    /// </summary>
    [Export(InstanceKind.InstancePerDependency, "Chart", typeof(IFibonacciRetracementInteractionStrategy))]
    public class FibonacciRetracementInteractionStrategy
        : AbstractRenderingModelInteractionStrategy<IFibonacciRetracementRenderingModel, IUIThreadFibonacciRetracement>,
          IFibonacciRetracementInteractionStrategy
    {
        private readonly IDuplicateTwoPointsRenderingModelService _duplicateTwoPointsRenderingModelService;
        private readonly IFibonacciLevelsService _levelsService;
        private readonly ILineParametersFactory _lineParametersFactory;
        /// <summary>
        /// Tap tolerance: 20 converted by the ToPixels extension. GetTappedShape uses it as the
        /// margin around the model's boundary.
        /// </summary>
        private readonly double _maxDotsTapDistanceInPixels = 20d.ToPixels();
        private readonly IThreePointsLineInteractionStrategy _threePointsLineInteractionStrategy;

        public FibonacciRetracementInteractionStrategy(
            IThreePointsLineInteractionStrategy threePointsLineInteractionStrategy,
            ILineParametersFactory lineParametersFactory,
            IFibonacciLevelsService levelsService,
            IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService) : base(
            UIThreadDrawingType.FibonacciRetracement)
        {
            _threePointsLineInteractionStrategy = threePointsLineInteractionStrategy;
            _lineParametersFactory = lineParametersFactory;
            _levelsService = levelsService;
            _duplicateTwoPointsRenderingModelService = duplicateTwoPointsRenderingModelService;
        }

        public override IFibonacciRetracementRenderingModel CreateRenderingModel(
            IUIThreadFibonacciRetracement drawing,
            Bounds screenBounds,
            IUIThreadTransformationsProvider transformationsProvider,
            IThreadSafeChartSymbol threadSafeSymbol)
        {
            // The three-point strategy decides from the start and end points whether the drawing
            // is new. A new drawing ignores its stored points and is placed relative to the
            // screen. For an 800x600 screen, xOffset is 200 and yOffset is 200, so the start goes
            // to (200, 400) and the end to (600, 200).
            if (_threePointsLineInteractionStrategy.IsNewDrawing(drawing.StartPoint, drawing.EndPoint))
            {
                var xOffset = screenBounds.Width / 4;
                var yOffset = screenBounds.Height / 3;

                var yCoordinate = screenBounds.Height - yOffset;
                var startCoordinates = new PixelCoordinates(xOffset, yCoordinate);

                var endCoordinates = new PixelCoordinates(screenBounds.Width - xOffset, yOffset);
                return CreateRenderingModel(drawing, startCoordinates, endCoordinates, threadSafeSymbol, transformationsProvider);
            }
            // For an existing drawing, each stored point is rebuilt as a Point from its price and
            // time. It is then projected to pixels with the current transformations, so the model
            // follows the present zoom and scroll.
            var startPoint = new Point(drawing.StartPoint.Price, drawing.StartPoint.DateTime);
            var endPoint = new Point(drawing.EndPoint.Price, drawing.EndPoint.DateTime);

            var startCoords = transformationsProvider.GetPixelCoordinates(startPoint);
            var endCoords = transformationsProvider.GetPixelCoordinates(endPoint);

            return CreateRenderingModel(drawing, startCoords, endCoords, threadSafeSymbol, transformationsProvider);
        }

        public override IFibonacciRetracementRenderingModel CreateRenderingModelForDuplicatedDrawing(
            IUIThreadFibonacciRetracement newUIThreadFibonacciRetracement,
            IUIThreadFibonacciRetracement originalUIThreadFibonacciRetracement,
            Bounds screenBounds,
            IUIThreadTransformationsProvider uiThreadTransformationsProvider,
            IThreadSafeChartSymbol threadSafeSymbol)
        {
            // The duplicate service works from the original drawing's start and end points and
            // calls back with pixel coordinates for the copy. The callback builds the model
            // against the new drawing, so the copy's id and level settings are used at the new
            // position.
            return _duplicateTwoPointsRenderingModelService
                .Duplicate(
                    uiThreadTransformationsProvider,
                    originalUIThreadFibonacciRetracement.StartPoint,
                    originalUIThreadFibonacciRetracement.EndPoint,
                    (startPixelCoordinates, endPixelCoordinates) =>
                        CreateRenderingModel(
                            newUIThreadFibonacciRetracement,
                            startPixelCoordinates,
                            endPixelCoordinates,
                            threadSafeSymbol,
                            uiThreadTransformationsProvider)
                );
        }

        public override void UpdateRenderingModel(
            IFibonacciRetracementRenderingModel renderingModel,
            IUIThreadFibonacciRetracement drawing,
            IUIThreadTransformationsProvider uiThreadTransformationsProvider)
        {
            // Applies the drawing's settings: pivot line parameters come from the drawing and go
            // to the pivot line model. The levels service then refreshes the levels, and the lock
            // flag is copied last.
            var lineParameters = _lineParametersFactory.CreateForPivotLine(drawing);
            _threePointsLineInteractionStrategy.UpdateRenderingModel(renderingModel.PivotLineModel, false, lineParameters);

            _levelsService.UpdateRenderingModel(renderingModel, drawing, uiThreadTransformationsProvider);
            renderingModel.IsLocked = drawing.IsLocked;
        }

        public override IShape GetTappedShape(
            IFibonacciRetracementRenderingModel renderingModel,
            PixelCoordinates pixelCoordinates)
        {
            // A tap outside the model boundary, widened by the tap tolerance, returns null without
            // asking the pivot line strategy. A tap inside can only return a shape of the pivot
            // line, because nothing else is hit-tested here.
            if (!renderingModel.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
            {
                return null;
            }
            return _threePointsLineInteractionStrategy.GetTappedShape(renderingModel.PivotLineModel, pixelCoordinates);
        }

        public override void MoveShape(
            IFibonacciRetracementRenderingModel renderingModel,
            IShape shape,
            PixelCoordinates newCenterCoordinates,
            IUIThreadTransformationsProvider transformationsProvider)
        {
            // The pivot line shape is moved first, and the levels are adjusted after it. The
            // adjustment therefore sees the moved pivot line rather than its earlier position.
            _threePointsLineInteractionStrategy.MoveShape(renderingModel.PivotLineModel, shape, newCenterCoordinates);
            _levelsService.AdjustLevels(renderingModel, transformationsProvider);
        }

        public override void HandleTransformationChanges(
            IFibonacciRetracementRenderingModel renderingModel,
            IUIThreadFibonacciRetracement uiThreadFibonacciRetracement,
            IUIThreadTransformationsProvider transformationsProvider,
            Bounds screenBounds)
        {
            // After a zoom or scroll, the pivot line is reprojected from the drawing's stored
            // price/time points rather than from its old pixels. The levels are then adjusted to
            // the reprojected line.
            _threePointsLineInteractionStrategy.HandleTransformationChanges(
                renderingModel.PivotLineModel,
                uiThreadFibonacciRetracement.StartPoint,
                uiThreadFibonacciRetracement.EndPoint,
                transformationsProvider);
            _levelsService.AdjustLevels(renderingModel, transformationsProvider);
        }

        public override void UpdateDrawingPoints(
            IFibonacciRetracementRenderingModel renderingModel,
            IUIThreadFibonacciRetracement drawing,
            IUIThreadTransformationsProvider uiThreadTransformationsProvider)
        {
            // The reverse of creation: the pivot line's current pixel ends are converted back to
            // price and time with the same transformations provider.
            var renderingModelStartPoint =
                uiThreadTransformationsProvider.GetPoint(renderingModel.PivotLineModel.LineShape.StartPixelCoordinates);

            var renderingModelEndPoint =
                uiThreadTransformationsProvider.GetPoint(renderingModel.PivotLineModel.LineShape.EndPixelCoordinates);

            // Values are copied field by field into the drawing's existing point objects rather
            // than replacing those objects.
            drawing.StartPoint.Price = renderingModelStartPoint.Price;
            drawing.StartPoint.DateTime = renderingModelStartPoint.DateTime;


            drawing.EndPoint.Price = renderingModelEndPoint.Price;
            drawing.EndPoint.DateTime = renderingModelEndPoint.DateTime;
        }

        /// <summary>
        /// Shared by both creation paths and by duplication. The pivot line model is created first
        /// because the Fibonacci rendering model wraps it. The levels service then fills in the
        /// levels from the drawing and the transformations.
        /// </summary>
        private IFibonacciRetracementRenderingModel CreateRenderingModel(IUIThreadFibonacciRetracement drawing,
                                                                         PixelCoordinates startCoordinates,
                                                                         PixelCoordinates endCoordinates,
                                                                         IThreadSafeChartSymbol threadSafeSymbol,
                                                                         IUIThreadTransformationsProvider uiThreadTransformationsProvider)
        {
            var pivotLineModel = _threePointsLineInteractionStrategy.CreateRenderingModel(startCoordinates, endCoordinates);
            var renderingModel = new FibonacciRetracementRenderingModel(drawing.DrawingId, pivotLineModel, threadSafeSymbol);
            _levelsService.UpdateRenderingModel(renderingModel, drawing, uiThreadTransformationsProvider);

            return renderingModel;
        }
    }
}
