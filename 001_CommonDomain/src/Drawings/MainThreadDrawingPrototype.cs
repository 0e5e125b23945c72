/*
 * Prototype drawing built by DrawingFactory.CreatePrototype that adds nothing to its base.
 */
namespace Common.Domain.Drawings
{
    public sealed class MainThreadDrawingPrototype : MainThreadDrawing, IMainThreadDrawingPrototype
    {
        public MainThreadDrawingPrototype(DrawingMemento memento) : base(memento)
        {
        }
    }
}
