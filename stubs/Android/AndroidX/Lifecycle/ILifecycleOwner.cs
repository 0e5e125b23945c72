// Stand-in for the Android device and its .NET bindings: a component that has a lifecycle.
namespace AndroidX.Lifecycle
{
    public interface ILifecycleOwner
    {
        Lifecycle Lifecycle { get; }
    }
}
