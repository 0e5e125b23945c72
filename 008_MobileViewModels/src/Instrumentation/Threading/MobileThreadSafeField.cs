using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public sealed class MobileThreadSafeField<T> : IMobileThreadSafeField<T>
    {
        private readonly object _lock = new object();
        private readonly Action<T> _onChanged;
        private readonly ViewModel _owner;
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

        public void Set(T value, string propertyName = null)
        {
            lock (_lock)
            {
                if (EqualityComparer<T>.Default.Equals(_value, value))
                {
                    return;
                }

                _value = value;
            }

            _onChanged?.Invoke(value);
            if (propertyName != null)
            {
                _owner.RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// The field holds no resources; disposing it changes nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
