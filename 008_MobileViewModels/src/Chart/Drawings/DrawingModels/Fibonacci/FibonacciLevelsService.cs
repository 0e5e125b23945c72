/*
 * Builds and positions the level lines of a Fibonacci retracement. UpdateRenderingModel replaces
 * the model's levels with one entry per displayed level, and AdjustLevels then gives each entry
 * its price and pixel line. AdjustLevels can also run alone, reusing the existing levels after the
 * pivot line has moved. The pivot line's start and end pixels are read back as points A and B.
 */
using System;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.Geometry;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
    /// <summary>
    /// A level of p percent stands p percent of the way back from point B to point A: 0 % is at B's
    /// price and 100 % at A's. Each level runs from the pivot line's left end rightwards, over
    /// <see cref="FibonacciRetracementConstants.WidthRation"/> times the pivot's width.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IFibonacciLevelsService))]
    public sealed class FibonacciLevelsService : IFibonacciLevelsService
    {
        public void UpdateRenderingModel(IFibonacciRetracementRenderingModel renderingModel,
                                         IUIThreadFibonacciRetracement drawing,
                                         IUIThreadTransformationsProvider transformationsProvider)
        {
            // Hidden levels are left out entirely, so the model holds only levels to draw, and a
            // drawing with none displayed gets an empty array.
            renderingModel.Levels = drawing.Levels
                                           .Where(level => level.IsDisplayed)
                                           .Select(level => (ILevelRenderingModel)new LevelRenderingModel(level.Percentage))
                                           .ToArray();
            AdjustLevels(renderingModel, transformationsProvider);
        }

        public void AdjustLevels(IFibonacciRetracementRenderingModel renderingModel,
                                 IUIThreadTransformationsProvider transformationsProvider)
        {
            var pivotLine = renderingModel.PivotLineModel.LineShape;
            var pointA = transformationsProvider.GetPoint(pivotLine.StartPixelCoordinates);
            var pointB = transformationsProvider.GetPoint(pivotLine.EndPixelCoordinates);
            // Levels start at the pivot's leftmost end, whichever direction the line was drawn.
            var left = Math.Min(pivotLine.StartPixelCoordinates.X, pivotLine.EndPixelCoordinates.X);
            var right = left + pivotLine.Boundary.Width * FibonacciRetracementConstants.WidthRation;

            foreach (var level in renderingModel.Levels)
            {
                // Example: A at 110, B at 100 and a 61.8 % level give 100 + 10 × 61.8 / 100 =
                // 106.18.
                level.Price = pointB.Price + (pointA.Price - pointB.Price) * level.Percentage / 100;
                // Only the Y value is used; B's time just completes the point for conversion, so
                // all levels are horizontal.
                var y = transformationsProvider.GetPixelCoordinates(new Point(level.Price, pointB.DateTime)).Y;
                level.StartPixelCoordinates = new PixelCoordinates(left, y);
                level.EndPixelCoordinates = new PixelCoordinates(right, y);
            }
        }
    }
}
