/*
 * Fibonacci expansion drawing that relies entirely on its base class and the given memento.
 */
namespace Common.Domain.Drawings.FibonacciExpansion
{
    public sealed class MainThreadFibonacciExpansion : MainThreadDrawing, IMainThreadFibonacciExpansion
    {
        public MainThreadFibonacciExpansion(DrawingMemento memento) : base(memento)
        {
        }
    }
}
