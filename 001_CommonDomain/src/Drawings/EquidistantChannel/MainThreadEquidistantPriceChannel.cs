/*
 * Equidistant price channel drawing that relies entirely on its base class and the memento it is
 * given.
 */
namespace Common.Domain.Drawings.EquidistantChannel
{
    public sealed class MainThreadEquidistantPriceChannel : MainThreadDrawing, IMainThreadEquidistantPriceChannel
    {
        public MainThreadEquidistantPriceChannel(DrawingMemento memento) : base(memento)
        {
        }
    }
}
