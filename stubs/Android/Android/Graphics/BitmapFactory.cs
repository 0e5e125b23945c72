// Stand-in for the Android device and its .NET bindings: decodes images.
namespace Android.Graphics
{
    public static class BitmapFactory
    {
        /// <summary>
        /// Null when there is nothing to decode.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            if (data == null || length <= 0)
            {
                return null;
            }

            return new Bitmap();
        }
    }
}
