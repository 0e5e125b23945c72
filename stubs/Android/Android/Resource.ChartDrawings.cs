// Stand-in for the Android device and its .NET bindings: the framework's view-state attribute.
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
