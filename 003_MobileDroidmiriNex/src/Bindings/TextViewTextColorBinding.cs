/*
 * Sets a text view's colour from an Android Color; that one colour then applies to the text in
 * every state.
 */
using Android.Graphics;
using Android.Widget;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Sets the text's colour.
    /// </summary>
    public class TextViewTextColorBinding : MvxTargetBinding<TextView, Color>
    {
        public TextViewTextColorBinding(TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, Color value)
        {
            target.SetTextColor(value);
        }
    }
}
