using System.Threading;

namespace Core.Framework.Extension.Threading.Asserts
{
    /// <summary>
    /// Tells whether the caller runs on the app's main thread, the one on which the domain runs.
    /// </summary>
    public static class MainThreadAssert
    {
        private static int _mainThreadId = -1;

        /// <summary>
        /// Called once by the main thread when it starts. Until then no thread is the main thread.
        /// </summary>
        public static void RegisterCurrentThreadAsMain()
        {
            _mainThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public static bool IsMainThread()
        {
            return Thread.CurrentThread.ManagedThreadId == _mainThreadId;
        }
    }
}
