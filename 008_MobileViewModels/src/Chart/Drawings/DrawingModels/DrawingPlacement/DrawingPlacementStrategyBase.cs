/*
 * Provides a template for placing a new drawing, in which the public methods only forward to
 * abstract steps that a subclass supplies for one drawing type. A caller first creates a prototype
 * rendering model and calls MovePoint while the current point is dragged. It then calls PlacePoint
 * to fix that point, and repeats both until PlacePoint returns true. The model returned by
 * CreatePrototype is the state passed into every later call, and the base keeps none of its own.
 */
using Common.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement
{
    /// <summary>
    /// Placing a new drawing point by point: a prototype appears, the user drags the current point
    /// and places it, until the drawing is finished.
    /// </summary>
    public abstract class DrawingPlacementStrategyBase<TDrawing, TRenderingModel>
        where TRenderingModel : IRenderingModel
    {
        public TRenderingModel CreatePrototype(TDrawing drawing,
                                               Bounds screenBounds,
                                               IUIThreadTransformationsProvider transformationsProvider,
                                               IThreadSafeChartSymbol threadSafeSymbol)
        {
            return CreatePrototypeRenderingModel(drawing, screenBounds, transformationsProvider, threadSafeSymbol);
        }

        public void MovePoint(TRenderingModel renderingModel,
                              PixelCoordinates newCenterCoordinates,
                              IUIThreadTransformationsProvider transformationsProvider)
        {
            MoveCurrentPoint(renderingModel, newCenterCoordinates, transformationsProvider);
        }

        /// <summary>
        /// Places the current point and tells whether the drawing is now finished.
        /// </summary>
        public bool PlacePoint(TRenderingModel renderingModel)
        {
            // Placing comes before the check, so the point just placed counts toward finishing the
            // drawing.
            PlaceCurrentPoint(renderingModel);
            return IsDrawingFinished(renderingModel);
        }

        /// <summary>
        /// Subclasses build the model for the given drawing; the screen bounds and transformations
        /// let them give it pixel positions.
        /// </summary>
        protected abstract TRenderingModel CreatePrototypeRenderingModel(TDrawing drawing,
                                                                         Bounds screenBounds,
                                                                         IUIThreadTransformationsProvider transformationsProvider,
                                                                         IThreadSafeChartSymbol threadSafeSymbol);

        protected abstract void MoveCurrentPoint(TRenderingModel renderingModel,
                                                 PixelCoordinates newCenterCoordinates,
                                                 IUIThreadTransformationsProvider uiThreadTransformationsProvider);

        protected abstract void PlaceCurrentPoint(TRenderingModel renderingModel);

        /// <summary>
        /// Called only right after PlaceCurrentPoint; true ends placement.
        /// </summary>
        protected abstract bool IsDrawingFinished(TRenderingModel renderingModel);
    }
}
