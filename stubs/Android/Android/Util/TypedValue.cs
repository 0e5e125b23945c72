// Stand-in for the Android device and its .NET bindings: a resource's value as read.
namespace Android.Util
{
    public class TypedValue : Java.Lang.Object
    {
        /// <summary>
        /// The value of a number or dimension (in pixels).
        /// </summary>
        public float Float { get; set; }

        /// <summary>
        /// The id of the resource the value came from, or 0.
        /// </summary>
        public int ResourceId { get; set; }
    }
}
