/*
 * Caches a computed value for a view model property. It notifies the owner under that property's
 * name only when a refresh yields a different value.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public sealed class CalculatedField<T> : ICalculatedField<T>
    {
        private readonly Func<T> _calculateValue;
        private readonly ViewModel _owner;
        private readonly string _propertyName;

        public CalculatedField(ViewModel owner, string propertyName, Func<T> calculateValue)
        {
            _owner = owner;
            _propertyName = propertyName;
            _calculateValue = calculateValue;
            // Computed once at construction, with no notification.
            Value = calculateValue();
        }

        public T Value { get; private set; }

        public void Refresh()
        {
            var value = _calculateValue();
            // Uses default equality: for a reference type that does not override Equals, a new
            // object with equal content still counts as a change.
            if (EqualityComparer<T>.Default.Equals(Value, value))
            {
                return;
            }

            Value = value;
            _owner.RaisePropertyChanged(_propertyName);
        }
    }
}
