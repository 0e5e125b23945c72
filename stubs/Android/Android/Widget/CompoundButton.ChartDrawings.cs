// Stand-in for the Android device and its .NET bindings: the tint of a compound button's mark.
using Android.Content.Res;

namespace Android.Widget
{
    public abstract partial class CompoundButton
    {
        public ColorStateList ButtonTintList { get; set; }
    }
}
