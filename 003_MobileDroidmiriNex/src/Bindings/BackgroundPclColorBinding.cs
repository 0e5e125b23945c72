using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Color = Core.Framework.Extension.System.Color;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Sets the view's background to a colour of the shared colour type.
    /// </summary>
    public class BackgroundPclColorBinding : MvxTargetBinding<View, Color>
    {
        public BackgroundPclColorBinding(View target)
            : base(target)
        {
        }

        protected override void SetValueImpl(View target, Color value)
        {
            target.SetBackgroundColor(value.ToAndroidColor());
        }
    }
}
