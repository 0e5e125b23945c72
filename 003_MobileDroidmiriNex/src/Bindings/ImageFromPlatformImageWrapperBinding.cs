using Android.Graphics;
using Android.Widget;
using Common.Domain.Broker;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows the broker's logo; null, or a logo without an image, clears it.
    /// </summary>
    public class ImageFromPlatformImageWrapperBinding : MvxTargetBinding<ImageView, IBrokerLogo>
    {
        public ImageFromPlatformImageWrapperBinding(ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(ImageView target, IBrokerLogo value)
        {
            var bytes = value?.ImageBytes;
            target.SetImageBitmap(bytes == null ? null : BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length));
        }
    }
}
