using Android.Graphics;
using Android.Widget;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows the image encoded in the bytes; null clears it.
    /// </summary>
    public class ImageViewFromByteArrayBinding : MvxTargetBinding<ImageView, byte[]>
    {
        public ImageViewFromByteArrayBinding(ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(ImageView target, byte[] value)
        {
            target.SetImageBitmap(value == null ? null : BitmapFactory.DecodeByteArray(value, 0, value.Length));
        }
    }
}
