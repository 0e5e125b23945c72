/*
 * Holds a value behind a lock so any thread may read or set it. A changed value calls the callback
 * and raises a property change on the owner. After Dispose, Set still stores the value but
 * notifies nobody.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public sealed class MobileThreadSafeField<T> : IMobileThreadSafeField<T>
    {
        private readonly object _lock = new object();
        private readonly Action<T> _onChanged;
        private readonly ViewModel _owner;
        private bool _isDisposed;
        private T _value;

        public MobileThreadSafeField(ViewModel owner, T value, Action<T> onChanged)
        {
            _owner = owner;
            _value = value;
            _onChanged = onChanged;
        }

        public T Get()
        {
            lock (_lock)
            {
                return _value;
            }
        }

        public void Set(T value, [CallerMemberName] string propertyName = null)
        {
            lock (_lock)
            {
                // Setting a value equal to the current one does nothing.
                if (EqualityComparer<T>.Default.Equals(_value, value))
                {
                    return;
                }

                _value = value;
                if (_isDisposed)
                {
                    return;
                }
            }

            // Notifications run after the lock is released, so handlers do not block other threads
            // that read or set the field.
            _onChanged?.Invoke(value);
            // CallerMemberName fills in the calling property's name; passing null explicitly skips
            // the property change but not the callback.
            if (propertyName != null)
            {
                _owner.RaisePropertyChanged(propertyName);
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _isDisposed = true;
            }
        }
    }
}
