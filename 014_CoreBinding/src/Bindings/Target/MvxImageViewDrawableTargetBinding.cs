using Android.Widget;
using AndroidX.Core.Content;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Shows the drawable of a resource id in an image view; 0 clears it.
    /// </summary>
    public class MvxImageViewDrawableTargetBinding : MvxTargetBinding<ImageView, int>
    {
        public MvxImageViewDrawableTargetBinding(ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(ImageView target, int value)
        {
            target.SetImageDrawable(value == 0 ? null : ContextCompat.GetDrawable(target.Context, value));
        }
    }
}
