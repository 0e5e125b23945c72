using System.IO;
using System.Runtime.CompilerServices;

namespace Mobile.Tests
{
    /// <summary>
    /// The test process is one newly installed device: the app's settings files are kept in a new
    /// temporary folder, shared by every test's start, as the screens' app started once and the
    /// tests that read its settings back through Application.Context need. It goes when the process
    /// ends.
    /// </summary>
    internal static class TestDataFolder
    {
        [ModuleInitializer]
        internal static void Set()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Android.App.Application.DataDirectory = folder;
            System.AppDomain.CurrentDomain.ProcessExit += (sender, args) =>
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            };
        }
    }
}
