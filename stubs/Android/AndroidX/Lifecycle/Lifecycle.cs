// Stand-in for the Android device and its .NET bindings: the lifecycle of a component.
namespace AndroidX.Lifecycle
{
    public abstract class Lifecycle : Java.Lang.Object
    {
    }
}
