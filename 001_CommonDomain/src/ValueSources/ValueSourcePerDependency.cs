using System;
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.ValueSources
{
    /// <summary>
    /// Base of the value sources: the value is calculated on the first read and kept until
    /// <see cref="Invalidate"/>. It is used on the thread kind given to the constructor.
    /// </summary>
    public abstract class ValueSourcePerDependency<T> : IValueSourcePerDependency<T>
    {
        #region Construction

        protected ValueSourcePerDependency(ThreadKind threadKind)
        {
            _threadKind = threadKind;
        }

        #endregion

        #region IValueSourcePerDependency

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

        /// <summary>
        /// Stops raising <see cref="ValueChanged"/>; derived sources also drop their subscriptions.
        /// </summary>
        public virtual void Dispose()
        {
            ValueChanged = null;
        }

        #endregion

        #region Methods

        protected abstract T CalculateValue();

        /// <summary>
        /// Recalculates a value that was read before and raises <see cref="ValueChanged"/> when it
        /// differs. A value never read is left to the first read.
        /// </summary>
        protected void Invalidate()
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            if (!_isCalculated)
            {
                return;
            }

            var value = CalculateValue();
            if (EqualityComparer<T>.Default.Equals(_value, value))
            {
                return;
            }

            _value = value;
            ValueChanged.Raise();
        }

        #endregion

        #region Fields

        private readonly ThreadKind _threadKind;
        private bool _isCalculated;
        private T _value;

        #endregion
    }
}
