using System.Threading.Tasks;

namespace Core.Framework.Extension.Tasks
{
    /// <summary>
    /// Gives the schedulers that work is started on, so that the thread it runs on is chosen in
    /// one place.
    /// </summary>
    public interface ITaskSchedulersProvider
    {
        /// <summary>
        /// Runs work on the thread pool.
        /// </summary>
        TaskScheduler ThreadPool { get; }
    }
}
