using System;

namespace Common.Domain.ValueSources
{
    /// <summary>
    /// A value that is recalculated when its inputs change. Each consumer gets its own source and
    /// disposes it when done, which stops its subscriptions.
    /// </summary>
    public interface IValueSourcePerDependency<out T> : IDisposable
    {
        T Value { get; }

        /// <summary>
        /// Raised after <see cref="Value"/> has changed.
        /// </summary>
        event Action ValueChanged;
    }
}
