// Stand-in for the Android device and its .NET bindings: the platform's ids of a dialog's buttons.
namespace Android
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int Button1 = 0x01020019;
            public const int Button2 = 0x0102001a;
        }
    }
}
