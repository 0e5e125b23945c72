using System;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// The view's end of a binding: it sets a value on its target and, for two-way bindings, says
    /// when the user changed it.
    /// </summary>
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }

        /// <summary>
        /// The mode a binding takes when it asks for <see cref="BindingMode.Default"/>.
        /// </summary>
        BindingMode DefaultMode { get; }

        /// <summary>
        /// Raised with the target's new value when it changes on the target's side.
        /// </summary>
        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        void SetValue(object value);

        /// <summary>
        /// Starts listening to the target; called once, for the modes that write to the source.
        /// </summary>
        void SubscribeToEvents();
    }
}
