using System;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Binds one view to its data context.
    /// </summary>
    public interface IBindingBehavior : IDisposable
    {
        void InvalidateBindings();
    }
}
