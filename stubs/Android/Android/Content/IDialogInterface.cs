// Stand-in for the Android device and its .NET bindings: a dialog as its listeners see it.
namespace Android.Content
{
    public interface IDialogInterface
    {
    }
}
