/*
 * Resolves a colour resource id against the view's own context, then tints the image with that
 * colour for every state. It uses the compat helpers so this works across Android versions.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Tints the image with a colour resource.
    /// </summary>
    public class ImageTintFromResourceIdBinding : MvxTargetBinding<ImageView, int>
    {
        public ImageTintFromResourceIdBinding(ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(ImageView target, int value)
        {
            // GetColor returns a packed ARGB int, which is wrapped in Color before the state list
            // is built.
            ImageViewCompat.SetImageTintList(target, ColorStateList.ValueOf(new Color(ContextCompat.GetColor(target.Context, value))));
        }
    }
}
