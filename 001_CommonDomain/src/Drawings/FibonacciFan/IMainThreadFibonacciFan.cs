/*
 * Marker interface for a Fibonacci fan that adds nothing to its base.
 */
namespace Common.Domain.Drawings.FibonacciFan
{
    public interface IMainThreadFibonacciFan : IMainThreadDrawing
    {
    }
}
