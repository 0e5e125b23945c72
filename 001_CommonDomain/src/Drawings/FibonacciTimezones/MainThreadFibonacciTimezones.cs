/*
 * Fibonacci timezones drawing that relies entirely on its base class and the given memento.
 */
namespace Common.Domain.Drawings.FibonacciTimezones
{
    public sealed class MainThreadFibonacciTimezones : MainThreadDrawing, IMainThreadFibonacciTimezones
    {
        public MainThreadFibonacciTimezones(DrawingMemento memento) : base(memento)
        {
        }
    }
}
