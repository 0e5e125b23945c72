// Stand-in for the Android device and its .NET bindings: a paint's stroke width, kept.
namespace Android.Graphics
{
    public partial class Paint
    {
        public float StrokeWidth { get; set; }
    }
}
