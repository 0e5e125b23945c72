// Stand-in for the Android device and its .NET bindings: Xamarin.Essentials' request to open a file.
namespace Xamarin.Essentials
{
    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }
}
