// Stand-in for the Android device and its .NET bindings: the platform's API levels.
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        N = 24
    }
}
