// Stand-in for the Android device and its .NET bindings: an installed activity.
namespace Android.Content.PM
{
    public class ActivityInfo : Java.Lang.Object
    {
    }
}
