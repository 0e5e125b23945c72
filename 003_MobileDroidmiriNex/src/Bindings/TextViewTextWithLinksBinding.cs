using Android.Text.Method;
using Android.Widget;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Sets the text and lets a touch on a link in it open the link.
    /// </summary>
    public class TextViewTextWithLinksBinding : MvxTargetBinding<TextView, string>
    {
        public TextViewTextWithLinksBinding(TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, string value)
        {
            target.Text = value;
            target.MovementMethod = LinkMovementMethod.Instance;
        }
    }
}
