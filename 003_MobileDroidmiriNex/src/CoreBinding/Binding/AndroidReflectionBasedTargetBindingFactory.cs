using Android.Views;
using Android.Widget;
using Core.Binding.Bindings.Target;
using Core.Binding.Bindings.Target.Construction;

namespace Mobile.Droid.miriNex.CoreBinding.Binding
{
    /// <summary>
    /// Binds the Android views' members that need more than a property: a text view's text and a
    /// compound button's checked state follow the user's edits, and a view's long click runs a
    /// command. Other members are bound by reflection.
    /// </summary>
    public sealed class AndroidReflectionBasedTargetBindingFactory : ReflectionBasedTargetBindingFactory
    {
        public override IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            switch (target)
            {
                case TextView textView when targetName == nameof(TextView.Text):
                    return new MvxTextViewTextTargetBinding(textView);
                case CompoundButton compoundButton when targetName == nameof(CompoundButton.Checked):
                    return new MvxCompoundButtonCheckedTargetBinding(compoundButton);
                case View view when targetName == nameof(View.LongClick):
                    return new MvxViewLongClickBinding(view);
                default:
                    return base.CreateBinding(target, targetName);
            }
        }
    }
}
