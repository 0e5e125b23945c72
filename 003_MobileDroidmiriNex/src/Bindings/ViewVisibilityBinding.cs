/*
 * Sets a view's visibility: Visible shows it, Invisible hides it but keeps its space, and Gone
 * also removes it from layout.
 */
using Android.Views;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows, hides or removes the view.
    /// </summary>
    public class ViewVisibilityBinding : MvxTargetBinding<View, ViewStates>
    {
        public ViewVisibilityBinding(View target)
            : base(target)
        {
        }

        protected override void SetValueImpl(View target, ViewStates value)
        {
            target.Visibility = value;
        }
    }
}
