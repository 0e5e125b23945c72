/*
 * Extension that lets a view model create a calculated field for one of its properties; the first
 * value is computed at once.
 */
using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public static class CalculatedFields
    {
        public static ICalculatedField<T> CreateCalculatedField<T>(this ViewModel owner, string propertyName, Func<T> calculateValue)
        {
            return new CalculatedField<T>(owner, propertyName, calculateValue);
        }
    }
}
