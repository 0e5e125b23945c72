namespace Common.Domain.Drawings
{
    public interface IDrawingMementoFactory
    {
        /// <summary>
        /// A new drawing's settings, with a new id.
        /// </summary>
        DrawingMemento Create(DrawingType drawingType);
    }
}
