/*
 * Marker interface for a Fibonacci expansion that adds nothing to its base.
 */
namespace Common.Domain.Drawings.FibonacciExpansion
{
    public interface IMainThreadFibonacciExpansion : IMainThreadDrawing
    {
    }
}
