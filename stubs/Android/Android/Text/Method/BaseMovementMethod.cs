// Stand-in for the Android device and its .NET bindings: how a text view moves on touch.
namespace Android.Text.Method
{
    public partial class BaseMovementMethod : Java.Lang.Object
    {
    }
}
