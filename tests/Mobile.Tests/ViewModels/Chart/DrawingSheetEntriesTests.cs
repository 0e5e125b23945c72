/*
 * Checks the drawing settings sheet entries against one rectangle. A colour entry reads the
 * rectangle's colour, and two corner entries get their icons and share selection through the
 * rectangle. A toggle entry writes back the inverse of its getter, and a Fibonacci level row
 * writes straight into its memento. xUnit builds a new class instance per test, so each test gets
 * its own rectangle and command factory.
 */
using System;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.Drawings;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Selection;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Xunit;

namespace Mobile.Tests.ViewModels.Chart
{
    public class DrawingSheetEntriesTests
    {
        private readonly MobileRelayCommandFactory _commands = new MobileRelayCommandFactory();

        /// <summary>
        /// The start point has the higher price (10) and the earlier date, and the end point the
        /// lower price (5) and the later date; the corner icons asserted below are checked for this
        /// layout.
        /// </summary>
        private readonly MainThreadRectangle _rectangle = new MainThreadRectangle(new DrawingMemento
        {
            Color = Color.FromArgb(255, 10, 20, 30),
            StartPoint = new Point(10, new DateTime(2024, 1, 2)),
            EndPoint = new Point(5, new DateTime(2024, 1, 3))
        });

        /// <summary>
        /// Every point entry gets the same rectangle and command factory, so one entry's tap can be
        /// checked against the other entry's IsSelected.
        /// </summary>
        private RectangleParametersSheetShapeParameterViewModel CreatePointEntry(RectangleSelectedShape point) =>
            new RectangleParametersSheetShapeParameterViewModel(_commands, new RectangleSelectedPointPositionDetectionService(),
                Enumerable.Empty<IParameterViewModel>, SheetDrawingParameterIcon.None, null, new SelectedRectangle(point), _rectangle);

        [Fact]
        public void ColourAndRectanglePointEntriesFollowTheRectangle()
        {
            Assert.Equal(Color.FromArgb(255, 10, 20, 30), new DrawingParametersSheetColorParameterViewModel(
                _commands, Enumerable.Empty<IParameterViewModel>, SheetDrawingParameterIcon.None, null, _rectangle).Color);
            var start = CreatePointEntry(RectangleSelectedShape.StartPoint);
            var end = CreatePointEntry(RectangleSelectedShape.EndPoint);
            IDrawingParametersSheetParameterViewModel tapped = null;
            // Tapped hands over the entry that was tapped; it is captured to check that it is the
            // end entry itself.
            end.Tapped += entry => tapped = entry;
            Assert.Equal(SheetDrawingParameterIcon.NorthWest, start.Icon);
            Assert.Equal(SheetDrawingParameterIcon.SouthEast, end.Icon);

            // One tap does three things checked below: it raises Tapped with the entry itself,
            // makes the end point the rectangle's selected shape, and leaves the start entry
            // unselected.
            end.TapCommand.Execute();

            Assert.Same(end, tapped);
            Assert.Equal(new SelectedRectangle(RectangleSelectedShape.EndPoint), _rectangle.SelectedShape);
            Assert.True(end.IsSelected);
            Assert.False(start.IsSelected);
        }

        [Fact]
        public void ToggleEntryWritesTheInverseOfItsValueWithoutRaisingTapped()
        {
            var value = true;
            var toggle = new DrawingParametersSheetToggleParameterViewModel(_rectangle, () => value, newValue => value = newValue,
                _commands, SheetDrawingParameterIcon.None, null);
            // Throwing here makes the test fail if the toggle raises Tapped; the tap only writes
            // the value.
            toggle.Tapped += _ => throw new InvalidOperationException();

            toggle.TapCommand.Execute();

            // The getter gave true, so the tap wrote its inverse, false, through the setter.
            Assert.False(value);
        }

        [Fact]
        public void FibonacciLevelRowWritesThroughAndCutsNegativePercentages()
        {
            var memento = new FibonacciLevelMemento { Percentage = 61.8, IsDisplayed = true };
            var row = new FibonacciLevelDrawingParameterViewModel(null, new FibonacciLevel(memento));

            // The row writes into the memento it was built from: -12.5 is stored as 0, and the
            // command turns IsDisplayed from true to false.
            row.Percentage = -12.5;
            row.ToggleIsDisplayedCommand.Execute();

            Assert.Equal(0, memento.Percentage);
            Assert.False(memento.IsDisplayed);
        }
    }
}
