using System;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// The bindings of one view, against the view's data context.
    /// </summary>
    public interface IMvxBindingContext
    {
        event EventHandler DataContextChanged;

        void ClearAllBindings();
    }
}
