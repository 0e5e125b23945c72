// Stand-in for the Android device and its .NET bindings: how a text view handles touches on its text.
namespace Android.Text.Method
{
    public interface IMovementMethod
    {
    }
}
