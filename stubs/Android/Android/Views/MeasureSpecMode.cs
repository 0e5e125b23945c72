// Stand-in for the Android device and its .NET bindings: how a measure spec limits a size.
namespace Android.Views
{
    public enum MeasureSpecMode
    {
        Unspecified = 0,
        AtMost = unchecked((int)0x80000000)
    }
}
