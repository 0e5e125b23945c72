using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Mobile.Droid.miriNex;

namespace Mobile.Tests
{
    /// <summary>
    /// The test process is one newly installed device: the app's settings files are kept in a new
    /// temporary folder, shared by every test's start, as the screens' app started once and the
    /// tests that read its settings back through Application.Context need. It goes when the process
    /// ends. Its app dials a port on 127.0.0.1 that nothing on the machine listens on, so that no
    /// server a user runs answers it, unless a test points it at its own hub.
    /// </summary>
    internal static class TestDataFolder
    {
        // Bound and never listening, so that a dial is refused and the system gives the port to no
        // other socket, such as a test's listener, while the process runs.
        private static readonly Socket _port = new(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        /// <summary>
        /// The port the app dials when no test's hub is running; a test that points the app at its
        /// hub sets this back when it ends.
        /// </summary>
        internal static int ProxyPort { get; private set; }

        [ModuleInitializer]
        internal static void Set()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Android.App.Application.DataDirectory = folder;
            _port.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            ProxyPort = ((IPEndPoint)_port.LocalEndPoint).Port;
            MainApplication.ProxyPort = ProxyPort;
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
