/*
 * Vertical line drawing that relies entirely on its base class and memento.
 */
namespace Common.Domain.Drawings.VerticalLine
{
    public sealed class MainThreadVerticalLine : MainThreadDrawing, IVerticalLine
    {
        public MainThreadVerticalLine(DrawingMemento memento) : base(memento)
        {
        }
    }
}
