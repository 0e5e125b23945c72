/*
 * Text drawing that relies entirely on its base class and memento.
 */
namespace Common.Domain.Drawings.Text
{
    public sealed class MainThreadText : MainThreadDrawing, IMainThreadText
    {
        public MainThreadText(DrawingMemento memento) : base(memento)
        {
        }
    }
}
