// Stand-in for the Android device and its .NET bindings: whether a popup raises the soft keyboard.
namespace Android.Widget
{
    public enum ListPopupWindowInputMethodMode
    {
        NotNeeded = 2
    }
}
