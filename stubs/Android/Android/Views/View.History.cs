// Stand-in for the Android device and its .NET bindings: a view's turn about its X axis, kept as set.
namespace Android.Views
{
    public partial class View
    {
        public float RotationX { get; set; }
    }
}
