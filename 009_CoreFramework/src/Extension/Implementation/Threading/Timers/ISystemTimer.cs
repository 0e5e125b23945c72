using System;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    /// <summary>
    /// A timer that calls back on a thread-pool thread.
    /// </summary>
    public interface ISystemTimer : IDisposable
    {
        /// <summary>
        /// Re-arms the timer; <c>Timeout.Infinite</c> as due time stops it.
        /// </summary>
        void Change(int dueTimeMilliseconds, int periodMilliseconds);
    }
}
