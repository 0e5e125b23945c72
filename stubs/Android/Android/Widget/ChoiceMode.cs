// Stand-in for the Android device and its .NET bindings: how many rows of a list can be chosen.
namespace Android.Widget
{
    public enum ChoiceMode
    {
        Single = 1
    }
}
