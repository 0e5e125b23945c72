using System;

namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
    /// <summary>
    /// Watches the Fibonacci retracements and keeps the last-edited levels up to date.
    /// </summary>
    public interface IFibonacciLevelsObserver : IDisposable
    {
    }
}
