/*
 * Carries a single value, fixed at construction, as the data of an event.
 */
using System;

namespace Core.Binding.Bindings.Target
{
    public sealed class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
