using Android.Widget;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows the drawable of a resource id; null or 0 clears the image.
    /// </summary>
    public class ImageResourceFromIdBinding : MvxTargetBinding<ImageView, int?>
    {
        public ImageResourceFromIdBinding(ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(ImageView target, int? value)
        {
            target.SetImageResource(value ?? 0);
        }
    }
}
