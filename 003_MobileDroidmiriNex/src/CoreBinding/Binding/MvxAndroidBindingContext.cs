using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.IoC;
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

        /// <summary>
        /// Views created while the layout inflates find this context as the stack's current one.
        /// </summary>
        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            var stack = Mvx.Resolve<IMvxBindingContextStack<IMvxAndroidBindingContext>>();
            stack.Push(this);
            try
            {
                return LayoutInflaterHolder.LayoutInflater.Inflate(resourceId, viewGroup, attachToRoot);
            }
            finally
            {
                stack.Pop();
            }
        }
    }
}
