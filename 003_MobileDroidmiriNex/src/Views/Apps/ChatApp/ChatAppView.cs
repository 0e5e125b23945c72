using AndroidX.Fragment.App;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    /// <summary>
    /// The chat app of the app switcher. Its screens come into the build with their issue; the leak detector
    /// already limits its live instances.
    /// </summary>
    public class ChatAppView : Fragment
    {
    }
}
