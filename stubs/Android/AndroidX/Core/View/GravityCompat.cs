// Stand-in for the Android device and its .NET bindings: gravity values for every API level.
namespace AndroidX.Core.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;

        public const int End = 8388613;
    }
}
