// Stand-in for the Android device and its .NET bindings: a typeface's style.
namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1
    }
}
