// Stand-in for the Android device and its .NET bindings: image view calls for every API level.
using Android.Content.Res;
using Android.Widget;

namespace AndroidX.Core.Widget
{
    public static class ImageViewCompat
    {
        public static void SetImageTintList(ImageView imageView, ColorStateList tintList)
        {
            imageView.ImageTintList = tintList;
        }
    }
}
