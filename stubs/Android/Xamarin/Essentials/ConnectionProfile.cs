// Stand-in for the Android device and its .NET bindings: Xamarin.Essentials' connection kinds.
namespace Xamarin.Essentials
{
    public enum ConnectionProfile
    {
        Unknown = 0,
        Bluetooth = 1,
        Cellular = 2,
        Ethernet = 3,
        WiFi = 4
    }
}
