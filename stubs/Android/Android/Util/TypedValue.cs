// Stand-in for the Android device and its .NET bindings: a resource value read by id.
namespace Android.Util
{
    /// <summary>
    /// Filled by Resources.GetValue; the stand-in keeps only the value as a float.
    /// </summary>
    public class TypedValue : Java.Lang.Object
    {
        public float Float { get; internal set; }
    }
}
