/*
 * Rectangle drawing whose start and end points are read from its memento on every access and are
 * never cached.
 */
using Common.Domain.Chart;

namespace Common.Domain.Drawings.Rectangle
{
    public sealed class MainThreadRectangle : MainThreadDrawing, IMainThreadRectangle
    {
        public MainThreadRectangle(DrawingMemento memento) : base(memento)
        {
        }

        public Point StartPoint => Memento.StartPoint;

        public Point EndPoint => Memento.EndPoint;
    }
}
