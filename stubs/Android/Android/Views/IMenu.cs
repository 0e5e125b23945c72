// Stand-in for the Android device and its .NET bindings: a menu.
namespace Android.Views
{
    public interface IMenu : Android.Runtime.IJavaObject
    {
    }
}
