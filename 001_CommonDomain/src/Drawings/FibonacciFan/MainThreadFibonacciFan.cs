/*
 * Fibonacci fan drawing that relies entirely on its base class and memento.
 */
namespace Common.Domain.Drawings.FibonacciFan
{
    public sealed class MainThreadFibonacciFan : MainThreadDrawing, IMainThreadFibonacciFan
    {
        public MainThreadFibonacciFan(DrawingMemento memento) : base(memento)
        {
        }
    }
}
