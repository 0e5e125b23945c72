using System;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    /// <summary>
    /// A timer whose callback runs on the thread pool.
    /// </summary>
    public interface ISystemTimer : IDisposable
    {
        /// <summary>
        /// Rearms the timer; Timeout.Infinite as due time stops it, as period fires it once.
        /// </summary>
        void Change(int dueTimeMilliseconds, int periodMilliseconds);
    }
}
