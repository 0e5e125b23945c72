/*
 * Creates a thread-safe field for a view model, with an optional change callback.
 */
using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public static class MobileThreadSafeFields
    {
        public static IMobileThreadSafeField<T> CreateMutable<T>(ViewModel owner, T value, Action<T> onChanged = null)
        {
            return new MobileThreadSafeField<T>(owner, value, onChanged);
        }
    }
}
