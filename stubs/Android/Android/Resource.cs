// Stand-in for the Android device and its .NET bindings: the platform's own resource ids.
namespace Android
{
    public partial class Resource
    {
        public partial class Attribute
        {
            public const int SelectableItemBackground = 0x0101030e;
        }
    }
}
