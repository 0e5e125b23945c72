// Stand-in for the Android device and its .NET bindings: a dimension resource in pixels.
namespace Android.Content.Res
{
    public partial class Resources
    {
        public float GetDimension(int id)
        {
            return PixelsOf(ValueOf(id));
        }
    }
}
