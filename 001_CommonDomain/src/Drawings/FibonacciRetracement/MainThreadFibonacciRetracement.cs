namespace Common.Domain.Drawings.FibonacciRetracement
{
    public sealed class MainThreadFibonacciRetracement : MainThreadDrawing, IMainThreadFibonacciRetracement
    {
        public MainThreadFibonacciRetracement(DrawingMemento memento) : base(memento)
        {
        }
    }
}
