// Stand-in for the Android device and its .NET bindings: who owns a Java reference.
namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
    }
}
