/*
 * A manual-reset event starts unsignalled; after Set it stays signalled and releases every waiter
 * until Reset is called.
 */
using System;
using System.Threading;

namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// A synchronization event over a <see cref="ManualResetEventSlim"/>.
    /// </summary>
    public sealed class ManualResetSynchronizationEvent : ISynchronizationEvent
    {
        private readonly ManualResetEventSlim _event = new ManualResetEventSlim();

        public bool IsDisposed { get; private set; }

        public void Set()
        {
            _event.Set();
        }

        public void Reset()
        {
            _event.Reset();
        }

        public bool WaitOne(TimeSpan timeout)
        {
            // Returns true if the event is set, or becomes set, within the timeout, and false if
            // the timeout passes first.
            return _event.Wait(timeout);
        }

        public void Dispose()
        {
            IsDisposed = true;
            _event.Dispose();
        }
    }
}
