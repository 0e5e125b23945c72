namespace Common.Domain.Drawings.FibonacciRetracement
{
    public interface IMainThreadFibonacciRetracement : IMainThreadDrawing
    {
    }
}
