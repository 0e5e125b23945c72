// Stand-in for the Android device and its .NET bindings: the white colour; colours are equal by value.
namespace Android.Graphics
{
    public readonly partial struct Color
    {
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        public static bool operator ==(Color left, Color right) => left._argb == right._argb;

        public static bool operator !=(Color left, Color right) => left._argb != right._argb;

        public override bool Equals(object obj) => obj is Color other && other._argb == _argb;

        public override int GetHashCode() => _argb;
    }
}
