/*
 * Ellipse drawing that relies entirely on its base class and memento.
 */
namespace Common.Domain.Drawings.Ellipse
{
    public sealed class MainThreadEllipse : MainThreadDrawing, IMainThreadEllipse
    {
        public MainThreadEllipse(DrawingMemento memento) : base(memento)
        {
        }
    }
}
