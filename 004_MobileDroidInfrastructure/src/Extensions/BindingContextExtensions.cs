/*
 * Turns off data-context-change notifications on a binding context when it is the Android
 * IBindingContext; any other context is left unchanged without error.
 */
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure.Extensions
{
    public static class BindingContextExtensions
    {
        public static void StopRaisingDataContextChanged(this IMvxBindingContext bindingContext)
        {
            if (bindingContext is IBindingContext droidBindingContext)
            {
                droidBindingContext.RaiseOnDataContextChange = false;
            }
        }
    }
}
