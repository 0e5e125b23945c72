using Core.Container.Attributes;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// Copies a drawing's settings into a new memento with a new id. Drawings keep no points yet,
    /// so both copies take the same settings.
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
            var copy = _drawingMementoFactory.Create(drawing.Memento.DrawingType);
            copy.SymbolName = drawing.Memento.SymbolName;
            copy.MagnetType = drawing.Memento.MagnetType;
            return copy;
        }

        public DrawingMemento CopySettingsAndPoints(IMainThreadDrawing drawing)
        {
            return CopySettings(drawing);
        }
    }
}
