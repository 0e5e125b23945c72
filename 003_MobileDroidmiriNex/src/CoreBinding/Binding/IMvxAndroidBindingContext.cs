using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.CoreBinding.Binding
{
    /// <summary>
    /// A binding context that inflates its views.
    /// </summary>
    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; }

        /// <summary>
        /// Inflates the layout while this context is the current one of the binding context stack.
        /// </summary>
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }
}
