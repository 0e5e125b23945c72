// Stand-in for the Android device and its .NET bindings: a dialog's buttons.
namespace Android.Content
{
    public enum DialogButtonType
    {
        Negative = -2,
        Positive = -1
    }
}
