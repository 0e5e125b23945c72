// Stand-in for the Android device and its .NET bindings: how a Context opens its files.
namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }
}
