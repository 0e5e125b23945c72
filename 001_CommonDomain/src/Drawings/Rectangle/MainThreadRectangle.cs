namespace Common.Domain.Drawings.Rectangle
{
    public sealed class MainThreadRectangle : MainThreadDrawing, IMainThreadRectangle
    {
        public MainThreadRectangle(DrawingMemento memento) : base(memento)
        {
        }
    }
}
