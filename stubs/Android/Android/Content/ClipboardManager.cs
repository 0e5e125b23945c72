// Stand-in for the Android device and its .NET bindings: the device's clipboard, kept in memory.
namespace Android.Content
{
    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }
    }
}
