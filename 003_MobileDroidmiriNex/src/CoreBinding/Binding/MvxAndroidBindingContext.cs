/*
 * Binding context that can also inflate layouts, using the inflater from the holder given at
 * construction. The data context is passed on to the base context.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.CoreBinding.Binding
{
    public class MvxAndroidBindingContext : MvxTaskBasedBindingContext, IMvxAndroidBindingContext
    {
        public MvxAndroidBindingContext(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext)
            : base(dataContext)
        {
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; }

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            // With attachToRoot true, the new view is added to viewGroup and the root is returned.
            // With false, viewGroup only supplies layout parameters.
            return LayoutInflaterHolder.LayoutInflater.Inflate(resourceId, viewGroup, attachToRoot);
        }
    }
}
