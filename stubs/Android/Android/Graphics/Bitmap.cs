// Stand-in for the Android device and its .NET bindings: a decoded image.
namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(byte[] data)
        {
            Data = data;
        }

        /// <summary>
        /// The stand-in's record of the encoded image it was decoded from.
        /// </summary>
        public byte[] Data { get; }
    }
}
