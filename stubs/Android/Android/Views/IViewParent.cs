// Stand-in for the Android device and its .NET bindings: what holds a view.
namespace Android.Views
{
    public interface IViewParent
    {
    }
}
