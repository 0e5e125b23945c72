/*
 * Tints an image view with one colour for every state. It uses the compat helper so the tint also
 * applies on older Android versions.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Widget;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Tints the image with the colour.
    /// </summary>
    public class ImageTintFromColorBinding : MvxTargetBinding<ImageView, Color>
    {
        public ImageTintFromColorBinding(ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(ImageView target, Color value)
        {
            ImageViewCompat.SetImageTintList(target, ColorStateList.ValueOf(value));
        }
    }
}
