// Stand-in for the Android device and its .NET bindings: a dialog fragment shown as a sheet from the bottom.
using AndroidX.Fragment.App;

namespace Google.Android.Material.BottomSheet
{
    /// <summary>
    /// Runs as a dialog fragment; where the sheet sits on the screen is not drawn.
    /// </summary>
    public class BottomSheetDialogFragment : DialogFragment
    {
    }
}
