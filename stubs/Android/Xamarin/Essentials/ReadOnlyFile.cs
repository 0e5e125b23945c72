// Stand-in for the Android device and its .NET bindings: Xamarin.Essentials' read-only file.
namespace Xamarin.Essentials
{
    public class ReadOnlyFile
    {
        public ReadOnlyFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }
}
