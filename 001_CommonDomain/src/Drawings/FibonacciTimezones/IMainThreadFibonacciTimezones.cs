/*
 * Marker interface for Fibonacci timezones that adds nothing to its base.
 */
namespace Common.Domain.Drawings.FibonacciTimezones
{
    public interface IMainThreadFibonacciTimezones : IMainThreadDrawing
    {
    }
}
