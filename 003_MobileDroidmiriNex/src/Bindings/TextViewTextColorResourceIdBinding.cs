/*
 * Looks up a colour resource id in the view's context and sets it as the text colour for every
 * state.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Sets the text's colour to a colour resource.
    /// </summary>
    public class TextViewTextColorResourceIdBinding : MvxTargetBinding<TextView, int>
    {
        public TextViewTextColorResourceIdBinding(TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, int value)
        {
            // GetColor returns a packed ARGB int, which is wrapped in Color so it can be passed to
            // SetTextColor.
            target.SetTextColor(new Color(ContextCompat.GetColor(target.Context, value)));
        }
    }
}
