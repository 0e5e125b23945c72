// Stand-in for the Android device and its .NET bindings: the tints of a progress bar, kept as set.
using Android.Content.Res;

namespace Android.Widget
{
    public partial class ProgressBar
    {
        public ColorStateList ProgressTintList { get; set; }

        public ColorStateList ProgressBackgroundTintList { get; set; }
    }
}
