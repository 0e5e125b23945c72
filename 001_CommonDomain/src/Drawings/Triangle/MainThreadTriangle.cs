/*
 * Triangle drawing that relies entirely on its base class and the memento.
 */
namespace Common.Domain.Drawings.Triangle
{
    public sealed class MainThreadTriangle : MainThreadDrawing, IMainThreadTriangle
    {
        public MainThreadTriangle(DrawingMemento memento) : base(memento)
        {
        }
    }
}
