// Stand-in for the Android device and its .NET bindings: Xamarin.Essentials' Launcher. The device has
// no other app to hand a file to, so opening only checks that the file is there.
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(OpenFileRequest request)
        {
            return File.Exists(request.File.FullPath)
                ? Task.CompletedTask
                : Task.FromException(new FileNotFoundException(request.File.FullPath));
        }
    }
}
