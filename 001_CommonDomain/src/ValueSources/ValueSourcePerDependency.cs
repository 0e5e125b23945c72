using System;
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.ValueSources
{
    /// <summary>
    /// A value source whose value is calculated on first read and again on each
    /// <see cref="Invalidate"/>; it is read on the thread kind given to the constructor.
    /// </summary>
    public abstract class ValueSourcePerDependency<T> : IValueSourcePerDependency<T>
    {
        private readonly ThreadKind _threadKind;
        private bool _isCalculated;
        private T _value;

        protected ValueSourcePerDependency(ThreadKind threadKind)
        {
            _threadKind = threadKind;
        }

        public T Value
        {
            get
            {
                ThreadAssert.AlwaysThreadIs(_threadKind);
                if (!_isCalculated)
                {
                    _value = CalculateValue();
                    _isCalculated = true;
                }

                return _value;
            }
        }

        public event Action ValueChanged;

        protected abstract T CalculateValue();

        /// <summary>
        /// Calculates the value again, and raises <see cref="ValueChanged"/> when it differs from the
        /// one before.
        /// </summary>
        protected void Invalidate()
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            var oldValue = _value;
            _value = CalculateValue();
            _isCalculated = true;
            if (!EqualityComparer<T>.Default.Equals(oldValue, _value))
            {
                ValueChanged.Raise();
            }
        }

        /// <summary>
        /// Drops the listeners; subclasses release what they subscribed to and call this last.
        /// </summary>
        public virtual void Dispose()
        {
            ValueChanged = null;
        }
    }
}
