/*
 * Drives the Fibonacci retracement placement and interaction strategies taken from the app's
 * container, with the test class itself as the chart's pixel mapping. Each drawing has levels at
 * 0, 50, 61.8 and 100 percent with 61.8 not displayed, so only three levels get prices. Placement
 * moves and places point A, then point B. Interaction picks shapes by tap, drags the end marker,
 * writes the new points back into the drawing and duplicates it.
 */
using System;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Geometry;
using Core.Container;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Xunit;

namespace Mobile.Tests.ViewModels.Chart
{
    public class FibonacciRetracementTests : IUIThreadTransformationsProvider
    {
        private static readonly DateTime Origin = new DateTime(2024, 1, 1);

        private static UIThreadFibonacciRetracement Drawing(string id) => new UIThreadFibonacciRetracement(id, default,
            new[] { 0d, 50, 61.8, 100 }.Select(p => (IFibonacciLevel)new FibonacciLevel(
                new FibonacciLevelMemento { Percentage = p, IsDisplayed = p != 61.8 })).ToArray());

        private static T Resolve<T>()
        {
            var builder = new ContainerBuilder();
            builder.RegisterExports(typeof(FibonacciLevelsService).Assembly);
            // Unkeyed exports go into the root container and the exports keyed "Chart" into a
            // lifetime scope, and the strategy is resolved from that scope so it can use both.
            return builder.Build().BeginLifetimeScope(s => s.RegisterExports(typeof(FibonacciLevelsService).Assembly, "Chart")).Resolve<T>();
        }

        [Fact]
        public void PlacementMovesPointAThenPointBAndLaysOutTheShownLevels()
        {
            var strategy = Resolve<IFibonacciRetracementPlacementStrategy>();
            var model = strategy.CreatePrototype(Drawing("fib"), new Bounds(0, 0, 400, 800), this, null);

            // (100, 300) maps to price 700 at 100 minutes; placing it returns false because point
            // B is still to come, and the end marker becomes the selected shape.
            strategy.MovePoint(model, new PixelCoordinates(100, 300), this);
            Assert.False(strategy.PlacePoint(model));
            Assert.Same(model.PivotLineModel.EndMarkerShape, model.SelectedShape);
            // (300, 100) is price 900 at 300 minutes; the second place finishes the drawing and
            // clears the selection.
            strategy.MovePoint(model, new PixelCoordinates(300, 100), this);
            Assert.True(strategy.PlacePoint(model));

            Assert.Null(model.SelectedShape);
            // With A at 700 and B at 900 the shown levels are 0 % at 900, 50 % at 800 and 100 % at
            // 700; the 50 % row ends at y 200, which is price 800.
            Assert.Equal(new[] { 900d, 800, 700 }, model.Levels.Select(l => l.Price));
            Assert.Equal(new PixelCoordinates(700, 200), model.Levels[1].EndPixelCoordinates);
            Assert.Equal(new Bounds(100, 100, 600, 200), model.Boundary);
        }

        [Fact]
        public void InteractionPlacesANewDrawingTapsDragsAndDuplicatesIt()
        {
            var strategy = Resolve<IFibonacciRetracementInteractionStrategy>();
            var drawing = Drawing("fib");
            var model = strategy.CreateRenderingModel(drawing, new Bounds(0, 0, 800, 600), this, null);
            // The new drawing's pivot line starts at (200, 400), which is price 600 at 200
            // minutes.
            Assert.Equal(new PixelCoordinates(200, 400), model.PivotLineModel.LineShape.StartPixelCoordinates);

            // (150, 500) hits nothing, (300, 355) hits the line, and (590, 205) hits the end
            // marker that is then dragged.
            Assert.Null(strategy.GetTappedShape(model, new PixelCoordinates(150, 500)));
            Assert.Same(model.PivotLineModel.LineShape, strategy.GetTappedShape(model, new PixelCoordinates(300, 355)));
            var endMarker = strategy.GetTappedShape(model, new PixelCoordinates(590, 205));
            strategy.MoveShape(model, endMarker, new PixelCoordinates(500, 100), this);
            strategy.UpdateDrawingPoints(model, drawing, this);

            // The end moved to (500, 100), price 900 at 500 minutes, so the 50 % level lies
            // halfway from 600 to 900, at 750, and UpdateDrawingPoints wrote that point into the
            // drawing.
            Assert.Equal(750, model.Levels[1].Price);
            Assert.Equal(Origin.AddMinutes(500), drawing.EndPoint.DateTime);
            Assert.Equal(900, drawing.EndPoint.Price);
            // The copy takes its id from the new drawing, and its end sits 20 pixels right of and
            // 20 above the original's (500, 100).
            var copy = strategy.CreateRenderingModelForDuplicatedDrawing(Drawing("copy"), drawing, default, this, null);
            Assert.Equal("copy", copy.InstanceId);
            Assert.Equal(new PixelCoordinates(520, 120), copy.PivotLineModel.LineShape.EndPixelCoordinates);
        }

        // The chart view: one pixel per minute wide, with the price read upwards from y = 1000.
        public PixelCoordinates GetPixelCoordinates(Point point) => new PixelCoordinates((point.DateTime - Origin).TotalMinutes, 1000 - point.Price);

        /// <summary>
        /// The inverse of GetPixelCoordinates: the price comes back as 1000 - y and the time as x
        /// minutes after Origin.
        /// </summary>
        public Point GetPoint(PixelCoordinates pixel) => new Point(1000 - pixel.Y, Origin.AddMinutes(pixel.X));
    }
}
