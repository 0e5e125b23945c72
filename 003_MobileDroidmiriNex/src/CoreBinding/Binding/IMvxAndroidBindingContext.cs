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
        /// Inflates the layout with the holder's inflater.
        /// </summary>
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }
}
