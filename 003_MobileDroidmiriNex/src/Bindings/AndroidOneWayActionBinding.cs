/*
 * Generic one-way binding that passes each new source value, together with the target, to a
 * delegate the caller supplies.
 */
using System;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Hands each source value to the action, with the target.
    /// </summary>
    public class AndroidOneWayActionBinding<TTarget, TValue> : MvxTargetBinding<TTarget, TValue>
        where TTarget : class
    {
        private readonly Action<TTarget, TValue> _action;

        public AndroidOneWayActionBinding(TTarget target, Action<TTarget, TValue> action)
            : base(target)
        {
            // The delegate runs on every value set. A null action is accepted here and only fails
            // at the first value.
            _action = action;
        }

        protected override void SetValueImpl(TTarget target, TValue value)
        {
            _action(target, value);
        }
    }
}
