/*
 * Pitchfork drawing that relies entirely on its base class and the memento.
 */
namespace Common.Domain.Drawings.Pitchfork
{
    public sealed class MainThreadPitchfork : MainThreadDrawing, IMainThreadPitchfork
    {
        public MainThreadPitchfork(DrawingMemento memento) : base(memento)
        {
        }
    }
}
