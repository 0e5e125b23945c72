// Stand-in for the Android device and its .NET bindings: an item of a menu.
namespace Android.Views
{
    public interface IMenuItem : Android.Runtime.IJavaObject
    {
    }
}
