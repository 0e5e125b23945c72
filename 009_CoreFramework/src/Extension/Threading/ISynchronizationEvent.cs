using System;

namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// An event one thread waits on until another sets it.
    /// </summary>
    public interface ISynchronizationEvent : IDisposable
    {
        bool IsDisposed { get; }

        void Set();

        /// <summary>
        /// Puts the event back to not set, so that the next wait blocks again.
        /// </summary>
        void Reset();

        /// <summary>
        /// Blocks until the event is set; false when the timeout passed first.
        /// </summary>
        bool WaitOne(TimeSpan timeout);
    }
}
