/*
 * Fibonacci arc drawing that relies entirely on its base class and memento.
 */
namespace Common.Domain.Drawings.FibonacciArc
{
    public sealed class MainThreadFibonacciArc : MainThreadDrawing, IMainThreadFibonacciArc
    {
        public MainThreadFibonacciArc(DrawingMemento memento) : base(memento)
        {
        }
    }
}
