using System.Threading.Tasks;

namespace Common.Domain.Async
{
    /// <summary>
    /// The app's main thread, on which the domain runs; it is a thread of its own, apart from the
    /// UI thread.
    /// </summary>
    public static class MainThread
    {
        /// <summary>
        /// Starts tasks on the main thread, one after another in the order they were started.
        /// </summary>
        public static TaskFactory TaskFactory { get; } = new TaskFactory(new MainThreadTaskScheduler("Main"));
    }
}
