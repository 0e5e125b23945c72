/*
 * Declares the contract through which the chart panel drives one kind of drawing. A strategy
 * creates a rendering model from a drawing, keeps the model and the drawing in step, finds the
 * shape under a tap, moves a shape and reacts to transformation changes. Each method takes the
 * model and, where needed, the drawing and the transformations provider as arguments. One strategy
 * instance can therefore serve many drawings of its DrawingType.
 */
using Common.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    /// <summary>
    /// How the chart panel builds, taps, drags and re-projects one kind of drawing.
    /// </summary>
    public interface IRenderingModelInteractionStrategy<TRenderingModel, TDrawing>
    {
        /// <summary>
        /// Names the drawing type the strategy is for, so callers can match it to a drawing.
        /// </summary>
        UIThreadDrawingType DrawingType { get; }

        TRenderingModel CreateRenderingModel(TDrawing drawing,
                                             Bounds screenBounds,
                                             IUIThreadTransformationsProvider transformationsProvider,
                                             IThreadSafeChartSymbol threadSafeSymbol);

        TRenderingModel CreateRenderingModelForDuplicatedDrawing(TDrawing newDrawing,
                                                                 TDrawing originalDrawing,
                                                                 Bounds screenBounds,
                                                                 IUIThreadTransformationsProvider transformationsProvider,
                                                                 IThreadSafeChartSymbol threadSafeSymbol);

        void UpdateRenderingModel(TRenderingModel renderingModel,
                                  TDrawing drawing,
                                  IUIThreadTransformationsProvider transformationsProvider);

        /// <summary>
        /// Works in pixel coordinates and against the model, not the drawing.
        /// </summary>
        IShape GetTappedShape(TRenderingModel renderingModel, PixelCoordinates pixelCoordinates);

        /// <summary>
        /// The new position is the shape's centre in pixels, not an offset from where it was.
        /// </summary>
        void MoveShape(TRenderingModel renderingModel,
                       IShape shape,
                       PixelCoordinates newCenterCoordinates,
                       IUIThreadTransformationsProvider transformationsProvider);

        /// <summary>
        /// Unlike UpdateRenderingModel, this call also receives the screen bounds.
        /// </summary>
        void HandleTransformationChanges(TRenderingModel renderingModel,
                                         TDrawing drawing,
                                         IUIThreadTransformationsProvider transformationsProvider,
                                         Bounds screenBounds);

        /// <summary>
        /// Writes the model's pixel positions back to the drawing's points.
        /// </summary>
        void UpdateDrawingPoints(TRenderingModel renderingModel,
                                 TDrawing drawing,
                                 IUIThreadTransformationsProvider transformationsProvider);
    }
}
