// Stand-in for the Android device and its .NET bindings: a filter of the text typed into a text view. Nothing is typed on the stand-in, so filters are only kept.
namespace Android.Text
{
    public interface IInputFilter : Android.Runtime.IJavaObject
    {
    }
}
