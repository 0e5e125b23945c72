// Stand-in for the Android device and its .NET bindings: a compound button's tint.
using Android.Content.Res;

namespace Android.Widget
{
    public abstract partial class CompoundButton
    {
        public ColorStateList ButtonTintList { get; set; }
    }
}
