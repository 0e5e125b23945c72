// Stand-in for the Android device and its .NET bindings: the button's outline colour, kept as set.
using Android.Content.Res;

namespace Google.Android.Material.Button
{
    public partial class MaterialButton
    {
        public ColorStateList StrokeColor { get; set; }
    }
}
