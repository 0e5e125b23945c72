using AndroidX.Fragment.App;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// The blotter (news and ideas) app of the app switcher. Its screens come into the build with their issue; the leak detector
    /// already limits its live instances.
    /// </summary>
    public class BlotterAppView : Fragment
    {
    }
}
