// Stand-in for the Android device and its .NET bindings: the platform's view-state attributes.
namespace Android
{
    public partial class Resource
    {
        public partial class Attribute
        {
            public const int StateChecked = 0x010100a0;
        }
    }
}
