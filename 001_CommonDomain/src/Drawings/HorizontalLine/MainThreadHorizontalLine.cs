/*
 * Horizontal line drawing that relies entirely on its base class and memento.
 */
namespace Common.Domain.Drawings.HorizontalLine
{
    public sealed class MainThreadHorizontalLine : MainThreadDrawing, IHorizontalLine
    {
        public MainThreadHorizontalLine(DrawingMemento memento) : base(memento)
        {
        }
    }
}
