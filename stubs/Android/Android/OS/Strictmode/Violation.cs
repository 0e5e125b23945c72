// Stand-in for the Android device and its .NET bindings: a breach of the StrictMode policy.
namespace Android.OS.Strictmode
{
    public class Violation : Java.Lang.Object
    {
        public string LocalizedMessage { get; }
    }
}
