using System;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// As <see cref="AndroidOneWayActionBinding{TTarget, TValue}"/>; when the binding is cleared
    /// the action is called with null, so the target lets go of the last value.
    /// </summary>
    public class AndroidOneWayActionSetToNullAfterBindingBinding<TTarget, TValue> : AndroidOneWayActionBinding<TTarget, TValue>
        where TTarget : class
        where TValue : class
    {
        public AndroidOneWayActionSetToNullAfterBindingBinding(TTarget target, Action<TTarget, TValue> action)
            : base(target, action)
        {
        }

        protected override void Dispose(bool isDisposing)
        {
            SetValueImpl(Target, null);
        }
    }
}
