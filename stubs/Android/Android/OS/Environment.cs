// Stand-in for the Android device and its .NET bindings: the device's storage places; the app only names the class.
namespace Android.OS
{
    public static class Environment
    {
    }
}
