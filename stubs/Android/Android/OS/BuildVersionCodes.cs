// Stand-in for the Android device and its .NET bindings: API levels.
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23
    }
}
