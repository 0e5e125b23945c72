/*
 * Builds each copy through the memento factory, so the copy gets a fresh instance id. A Fibonacci
 * retracement copy gets the factory's default levels, not the source's levels.
 */
using Core.Container.Attributes;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// Copies a drawing's settings, and on request its points, into a new memento with a new id.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICopyDrawingSettingsService))]
    public sealed class CopyDrawingSettingsService : ICopyDrawingSettingsService
    {
        private readonly IDrawingMementoFactory _drawingMementoFactory;

        public CopyDrawingSettingsService(IDrawingMementoFactory drawingMementoFactory)
        {
            _drawingMementoFactory = drawingMementoFactory;
        }

        public DrawingMemento CopySettings(IMainThreadDrawing drawing)
        {
            // Only symbol, magnet type and colour are carried over; every other memento field
            // keeps the factory's defaults.
            var copy = _drawingMementoFactory.Create(drawing.Memento.DrawingType);
            copy.SymbolName = drawing.Memento.SymbolName;
            copy.MagnetType = drawing.Memento.MagnetType;
            copy.Color = drawing.Memento.Color;
            return copy;
        }

        public DrawingMemento CopySettingsAndPoints(IMainThreadDrawing drawing)
        {
            // Reuses CopySettings and then sets only the start and end points on top of the
            // result.
            var copy = CopySettings(drawing);
            copy.StartPoint = drawing.Memento.StartPoint;
            copy.EndPoint = drawing.Memento.EndPoint;
            return copy;
        }
    }
}
