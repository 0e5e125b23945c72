using System;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Base of the target bindings: it holds the target, turns the value into
    /// <typeparamref name="TValue"/> (null becomes the type's default) and hands it to
    /// <see cref="SetValueImpl"/>. Disposed, it sets nothing more.
    /// </summary>
    public abstract class MvxTargetBinding<TTarget, TValue> : IMvxTargetBinding
        where TTarget : class
    {
        #region Constructors

        protected MvxTargetBinding(TTarget target)
        {
            Target = target;
        }

        #endregion

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        #region Properties

        public virtual BindingMode DefaultMode => BindingMode.OneWay;

        public Type TargetType => typeof(TValue);

        protected TTarget Target { get; private set; }

        #endregion

        #region Public Methods

        public void SetValue(object value)
        {
            if (Target != null)
            {
                SetValueImpl(Target, (TValue)MvxValueConversion.ToType(value, typeof(TValue)));
            }
        }

        public virtual void SubscribeToEvents()
        {
        }

        public void Dispose()
        {
            if (Target != null)
            {
                Dispose(true);
                Target = null;
            }
        }

        #endregion

        #region Protected Methods

        protected abstract void SetValueImpl(TTarget target, TValue value);

        /// <summary>
        /// Unhooks what <see cref="SubscribeToEvents"/> hooked; the target is still set.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
        }

        protected void FireValueChanged(TValue newValue)
        {
            ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
        }

        #endregion
    }
}
