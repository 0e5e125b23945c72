// Stand-in for the Android device and its .NET bindings: Google Play services' connection result codes.
namespace Android.Gms.Common
{
    public class ConnectionResult
    {
        public const int Success = 0;
    }
}
