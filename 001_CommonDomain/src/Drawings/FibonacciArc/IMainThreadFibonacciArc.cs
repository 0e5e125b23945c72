/*
 * Marker interface for a Fibonacci arc that adds nothing to its base.
 */
namespace Common.Domain.Drawings.FibonacciArc
{
    public interface IMainThreadFibonacciArc : IMainThreadDrawing
    {
    }
}
