// Stand-in for the Android device and its .NET bindings: Xamarin.Essentials' network access.
namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        Internet = 4
    }
}
