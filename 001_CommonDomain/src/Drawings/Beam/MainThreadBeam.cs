/*
 * Beam drawing that relies entirely on its base class and the given memento.
 */
namespace Common.Domain.Drawings.Beam
{
    public sealed class MainThreadBeam : MainThreadDrawing, IMainThreadBeam
    {
        public MainThreadBeam(DrawingMemento memento) : base(memento)
        {
        }
    }
}
