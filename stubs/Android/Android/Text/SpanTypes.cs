// Stand-in for the Android device and its .NET bindings: how a span grows with inserted text.
namespace Android.Text
{
    public enum SpanTypes
    {
        ExclusiveExclusive = 0x21
    }
}
