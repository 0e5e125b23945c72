// Stand-in for the Android device and its .NET bindings: the white colour.
namespace Android.Graphics
{
    public readonly partial struct Color
    {
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
    }
}
