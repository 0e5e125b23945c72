// Stand-in for the Android device and its .NET bindings: view calls for every API level. The
// app imports the namespace and calls none of them yet.
namespace AndroidX.Core.View
{
    public static class ViewCompat
    {
    }
}
