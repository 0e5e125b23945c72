/*
 * Duplicates a two-point drawing by converting both points from price and time to pixels and
 * shifting each one by the same offset on both axes. A factory from the caller builds the
 * rendering model from the shifted pixel points, so the service works for any model type.
 */
using System;
using Common.Domain.Chart;
using Common.Domain.Geometry;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Points;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels
{
    /// <summary>
    /// Places a copy on the original's points moved right and down by <see cref="OffsetInDiu"/>, so
    /// the copy does not hide the original.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDuplicateTwoPointsRenderingModelService))]
    public sealed class DuplicateTwoPointsRenderingModelService : IDuplicateTwoPointsRenderingModelService
    {
        public const double OffsetInDiu = 20d;

        public TRenderingModel Duplicate<TRenderingModel>(IUIThreadTransformationsProvider transformationsProvider,
                                                          UIThreadPoint startPoint,
                                                          UIThreadPoint endPoint,
                                                          Func<PixelCoordinates, PixelCoordinates, TRenderingModel> createRenderingModel)
        {
            // ToPixels converts OffsetInDiu once, and the same value is added to X and to Y on
            // both ends.
            var offset = OffsetInDiu.ToPixels();
            var start = transformationsProvider.GetPixelCoordinates(new Point(startPoint.Price, startPoint.DateTime));
            var end = transformationsProvider.GetPixelCoordinates(new Point(endPoint.Price, endPoint.DateTime));

            // Both ends shift equally, so the copy keeps the original's length and slope; for
            // example, start (100, 50) with a 20-pixel offset becomes (120, 70).
            return createRenderingModel(new PixelCoordinates(start.X + offset, start.Y + offset),
                                        new PixelCoordinates(end.X + offset, end.Y + offset));
        }
    }
}
