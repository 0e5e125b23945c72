using System;

namespace Common.Domain.ValueSources
{
    /// <summary>
    /// A value that its owner reads, and hears of when it changes. Each consumer gets its own
    /// instance and disposes it.
    /// </summary>
    public interface IValueSourcePerDependency<out T> : IDisposable
    {
        T Value { get; }

        event Action ValueChanged;
    }
}
