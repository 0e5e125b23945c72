// Stand-in for the Android device and its .NET bindings: the style of a typeface.
namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1
    }
}
