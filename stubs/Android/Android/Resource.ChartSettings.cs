// Stand-in for the Android device and its .NET bindings: the platform's black colour id.
namespace Android
{
    public partial class Resource
    {
        public partial class Color
        {
            public const int Black = 0x0106000c;
        }
    }
}
