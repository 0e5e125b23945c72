using System;

namespace Core.Framework.Extension.Time
{
    public interface ITimerFactory
    {
        /// <summary>
        /// Calls <paramref name="callback"/> once on a thread-pool thread after
        /// <paramref name="dueTimeMilliseconds"/>, unless the returned timer is disposed first.
        /// </summary>
        IDisposable CreateThreadingTimer(Action callback, int dueTimeMilliseconds);
    }
}
