using Android.Graphics;
using Android.Widget;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// A selected text is set in the medium font, another in the regular one.
    /// </summary>
    public class TextViewIsSelectedFontFamilyBinding : MvxTargetBinding<TextView, bool>
    {
        public TextViewIsSelectedFontFamilyBinding(TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, bool value)
        {
            target.SetTypeface(Typeface.Create(value ? "sans-serif-medium" : "sans-serif", TypefaceStyle.Normal));
        }
    }
}
