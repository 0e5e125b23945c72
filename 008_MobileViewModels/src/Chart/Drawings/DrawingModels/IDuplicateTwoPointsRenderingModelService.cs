using System;
using Common.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Points;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels
{
    public interface IDuplicateTwoPointsRenderingModelService
    {
        /// <summary>
        /// Builds, through <paramref name="createRenderingModel"/>, the model of a copy of a drawing
        /// placed by the two given points.
        /// </summary>
        TRenderingModel Duplicate<TRenderingModel>(IUIThreadTransformationsProvider transformationsProvider,
                                                   UIThreadPoint startPoint,
                                                   UIThreadPoint endPoint,
                                                   Func<PixelCoordinates, PixelCoordinates, TRenderingModel> createRenderingModel);
    }
}
