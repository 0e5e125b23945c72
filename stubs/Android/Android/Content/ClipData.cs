// Stand-in for the Android device and its .NET bindings: what the clipboard holds; its text is not kept.
namespace Android.Content
{
    public class ClipData : Java.Lang.Object
    {
        private ClipData()
        {
        }

        public static ClipData NewPlainText(string label, string text) => new ClipData();
    }
}
