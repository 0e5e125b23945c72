// Stand-in for the Android device and its .NET bindings: a view's text direction, kept.
namespace Android.Views
{
    public partial class View
    {
        public TextDirection TextDirection { get; set; } = TextDirection.Locale;
    }
}
