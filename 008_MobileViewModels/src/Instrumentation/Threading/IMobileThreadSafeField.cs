using System;
using System.Runtime.CompilerServices;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    /// <summary>
    /// A view model's property value that may be read and set from any thread. Once disposed it
    /// still stores values but tells no one of them.
    /// </summary>
    public interface IMobileThreadSafeField<T> : IDisposable
    {
        T Get();

        /// <summary>
        /// Stores the value; when it differs from the old one, calls the field's change handler
        /// and raises the owner's PropertyChanged for <paramref name="propertyName"/>, by default the
        /// property that calls it.
        /// </summary>
        void Set(T value, [CallerMemberName] string propertyName = null);
    }
}
