/*
 * Switches a text view between bold and normal weight from a boolean.
 */
using Android.Graphics;
using Android.Widget;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// True makes the text bold, false normal.
    /// </summary>
    public class TrueToBoldBinding : MvxTargetBinding<TextView, bool>
    {
        public TrueToBoldBinding(TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, bool value)
        {
            // A null typeface makes Android use its default font family in the chosen style, so
            // any custom font on the view is replaced.
            target.SetTypeface(null, value ? TypefaceStyle.Bold : TypefaceStyle.Normal);
        }
    }
}
