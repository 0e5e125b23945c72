// Stand-in for the Android device and its .NET bindings: the platform's colour ids.
namespace Android
{
    public partial class Resource
    {
        public partial class Color
        {
            public const int Transparent = 0x0106000d;
        }
    }
}
