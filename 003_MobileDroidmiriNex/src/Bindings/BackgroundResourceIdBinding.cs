using Android.Views;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Sets the view's background to a drawable or colour resource.
    /// </summary>
    public class BackgroundResourceIdBinding : MvxTargetBinding<View, int>
    {
        public BackgroundResourceIdBinding(View target)
            : base(target)
        {
        }

        protected override void SetValueImpl(View target, int value)
        {
            target.SetBackgroundResource(value);
        }
    }
}
