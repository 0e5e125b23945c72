// Stand-in for the Android device and its .NET bindings: how the soft keyboard is hidden.
namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }
}
