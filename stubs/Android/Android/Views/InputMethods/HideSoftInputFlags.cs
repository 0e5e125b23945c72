// Stand-in for the Android device and its .NET bindings: how the keyboard is hidden.
namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0
    }
}
