/*
 * Sets a text view's colour from the shared cross-platform Color type, which the using alias
 * chooses over Android.Graphics.Color. The value is converted with ToAndroidColor before it is
 * applied.
 */
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Color = Core.Framework.Extension.System.Color;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Sets the text's colour from the shared colour type.
    /// </summary>
    public class TextViewTextColorToPclColorBinding : MvxTargetBinding<TextView, Color>
    {
        public TextViewTextColorToPclColorBinding(TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, Color value)
        {
            target.SetTextColor(value.ToAndroidColor());
        }
    }
}
