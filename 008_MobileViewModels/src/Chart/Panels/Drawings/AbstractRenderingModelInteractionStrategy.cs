/*
 * Gives every interaction strategy one shared piece of state, the drawing type passed to its
 * constructor, and leaves each operation abstract. A subclass picks its rendering model type,
 * which here must implement IRenderingModel though the interface does not require it, picks its
 * drawing type, and implements every operation. The base class adds no behaviour of its own, so
 * callers depend only on the interface contract.
 */
using Common.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingModels;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    /// <summary>
    /// Base of the interaction strategies; each serves the drawing type it is built with.
    /// </summary>
    public abstract class AbstractRenderingModelInteractionStrategy<TRenderingModel, TDrawing>
        : IRenderingModelInteractionStrategy<TRenderingModel, TDrawing>
        where TRenderingModel : IRenderingModel
    {
        /// <summary>
        /// Protected, so only a subclass can supply the type; each subclass passes the one type it
        /// serves.
        /// </summary>
        protected AbstractRenderingModelInteractionStrategy(UIThreadDrawingType drawingType)
        {
            DrawingType = drawingType;
        }

        /// <summary>
        /// Set once in the constructor and read-only after, so a strategy's drawing type cannot
        /// change during its life.
        /// </summary>
        public UIThreadDrawingType DrawingType { get; }

        /// <summary>
        /// Screen bounds, transformations and the thread-safe symbol come in on every call, and the
        /// base stores none of them.
        /// </summary>
        public abstract TRenderingModel CreateRenderingModel(TDrawing drawing,
                                                             Bounds screenBounds,
                                                             IUIThreadTransformationsProvider transformationsProvider,
                                                             IThreadSafeChartSymbol threadSafeSymbol);

        /// <summary>
        /// Takes the new drawing and the drawing it was copied from together, so a subclass can
        /// read both when it builds the model.
        /// </summary>
        public abstract TRenderingModel CreateRenderingModelForDuplicatedDrawing(TDrawing newDrawing,
                                                                                 TDrawing originalDrawing,
                                                                                 Bounds screenBounds,
                                                                                 IUIThreadTransformationsProvider transformationsProvider,
                                                                                 IThreadSafeChartSymbol threadSafeSymbol);

        public abstract void UpdateRenderingModel(TRenderingModel renderingModel,
                                                  TDrawing drawing,
                                                  IUIThreadTransformationsProvider transformationsProvider);

        /// <summary>
        /// Returns an IShape of the given model for the pixel position; what comes back when
        /// nothing is hit is left to the subclass.
        /// </summary>
        public abstract IShape GetTappedShape(TRenderingModel renderingModel, PixelCoordinates pixelCoordinates);

        public abstract void MoveShape(TRenderingModel renderingModel,
                                       IShape shape,
                                       PixelCoordinates newCenterCoordinates,
                                       IUIThreadTransformationsProvider transformationsProvider);

        public abstract void HandleTransformationChanges(TRenderingModel renderingModel,
                                                         TDrawing drawing,
                                                         IUIThreadTransformationsProvider transformationsProvider,
                                                         Bounds screenBounds);

        public abstract void UpdateDrawingPoints(TRenderingModel renderingModel,
                                                 TDrawing drawing,
                                                 IUIThreadTransformationsProvider transformationsProvider);
    }
}
