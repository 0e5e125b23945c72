// Stand-in for the Android device and its .NET bindings: the unit of a dimension.
namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0
    }
}
