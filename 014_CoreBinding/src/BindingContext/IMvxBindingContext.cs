using System;
using Core.Binding.Bindings;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// The bindings of one view, against the view's data context.
    /// </summary>
    public interface IMvxBindingContext
    {
        event EventHandler DataContextChanged;

        /// <summary>
        /// The source of the view's bindings; setting another one rebinds them all to it.
        /// </summary>
        object DataContext { get; set; }

        void ClearAllBindings();

        /// <summary>
        /// Keeps the binding, which follows the data context from then on until the bindings are
        /// cleared.
        /// </summary>
        void RegisterBinding(IMvxUpdateableBinding binding);
    }
}
