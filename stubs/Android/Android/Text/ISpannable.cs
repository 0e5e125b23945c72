// Stand-in for the Android device and its .NET bindings: text whose spans can be set.
namespace Android.Text
{
    public interface ISpannable : ISpanned
    {
    }
}
