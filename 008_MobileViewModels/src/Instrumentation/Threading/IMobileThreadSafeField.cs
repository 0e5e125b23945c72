using System;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    /// <summary>
    /// A view model's property value that may be read and set from any thread.
    /// </summary>
    public interface IMobileThreadSafeField<T> : IDisposable
    {
        T Get();

        /// <summary>
        /// Stores the value; when it differs from the old one, calls the field's change handler
        /// and raises the owner's PropertyChanged for <paramref name="propertyName"/>.
        /// </summary>
        void Set(T value, string propertyName = null);
    }
}
