using System;

namespace Common.Domain.ValueSources
{
    /// <summary>
    /// A value source whose value never changes, so <see cref="ValueChanged"/> is never raised.
    /// </summary>
    public sealed class ConstantValueSource<T> : IValueSourcePerDependency<T>
    {
        public ConstantValueSource(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public event Action ValueChanged;

        public void Dispose()
        {
        }
    }
}
