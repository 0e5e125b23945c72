/*
 * Builds timers on System.Threading.Timer, whose callbacks run on thread-pool threads. Create
 * gives a delayed or repeating timer that can be re-timed and disposed; CreateThreadingTimer gives
 * a one-shot timer.
 */
using System;
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    [Export(InstanceKind.Singleton, typeof(ISystemTimersFactory), typeof(ITimerFactory))]
    public sealed class SystemTimersFactory : ISystemTimersFactory, ITimerFactory
    {
        public ISystemTimer Create(Action callback, int dueTimeMilliseconds, int periodMilliseconds)
        {
            // The Timer's state argument is unused. The wrapper holds the Timer, because a Timer
            // that is no longer referenced can be collected and stop firing.
            return new SystemTimer(new Timer(_ => callback(), null, dueTimeMilliseconds, periodMilliseconds));
        }

        public IDisposable CreateThreadingTimer(Action callback, int dueTimeMilliseconds)
        {
            // A period of Timeout.Infinite fires once after the due time; disposing the result
            // before then stops it.
            return Create(callback, dueTimeMilliseconds, Timeout.Infinite);
        }

        private sealed class SystemTimer : ISystemTimer
        {
            private readonly Timer _timer;

            public SystemTimer(Timer timer)
            {
                _timer = timer;
            }

            public void Change(int dueTimeMilliseconds, int periodMilliseconds)
            {
                _timer.Change(dueTimeMilliseconds, periodMilliseconds);
            }

            public void Dispose()
            {
                _timer.Dispose();
            }
        }
    }
}
