namespace Common.Domain.Drawings
{
    public interface IDrawingFactory
    {
        /// <param name="originalDrawingId">The drawing this one duplicates, or null.</param>
        IMainThreadDrawing Create(DrawingMemento drawingMemento, string originalDrawingId);

        IMainThreadDrawing CreatePrototype(string symbolName, DrawingType drawingType);
    }
}
