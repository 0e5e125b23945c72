/*
 * Turns a system timer into a timer whose ticks run on the UI thread. Each UIThreadTimer creates
 * its system timer disarmed, and Start and Stop re-time it. Every elapse queues a call on the
 * dispatcher, and that call checks the started flag before running the tick. Start sets the flag
 * before arming, and Stop clears it before disarming.
 */
using System;
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    /// <summary>
    /// UI thread timers over system timers: each tick is handed to the UI thread's dispatcher, and
    /// a tick that arrives after Stop is dropped there.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IUIThreadTimerFactory))]
    public sealed class UIThreadTimerFactory : IUIThreadTimerFactory
    {
        private readonly ISystemTimersFactory _systemTimersFactory;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public UIThreadTimerFactory(ISystemTimersFactory systemTimersFactory, IUIThreadDispatcher uiThreadDispatcher)
        {
            _systemTimersFactory = systemTimersFactory;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public IUIThreadTimer CreateUIThreadTimer(Action tick, TimeSpan interval)
        {
            // The interval is truncated to whole milliseconds, so 1.9 ms becomes 1.
            return new UIThreadTimer(this, tick, (int)interval.TotalMilliseconds);
        }

        private sealed class UIThreadTimer : IUIThreadTimer
        {
            private readonly UIThreadTimerFactory _factory;
            private readonly Action _tick;
            private readonly int _intervalMilliseconds;
            private readonly ISystemTimer _timer;
            /// <summary>
            /// Written by Start and Stop on the caller's thread and read on the UI thread inside
            /// the queued call; volatile makes those reads see the latest write.
            /// </summary>
            private volatile bool _isStarted;

            public UIThreadTimer(UIThreadTimerFactory factory, Action tick, int intervalMilliseconds)
            {
                _factory = factory;
                _tick = tick;
                _intervalMilliseconds = intervalMilliseconds;
                // Both times are Timeout.Infinite, so the timer is created disarmed and fires only
                // after Start.
                _timer = factory._systemTimersFactory.Create(OnElapsed, Timeout.Infinite, Timeout.Infinite);
            }

            public void Start()
            {
                _isStarted = true;
                // The due time equals the period, so the first tick comes one full interval after
                // Start, including after a restart.
                _timer.Change(_intervalMilliseconds, _intervalMilliseconds);
            }

            public void Stop()
            {
                _isStarted = false;
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
            }

            public void Dispose()
            {
                Stop();
                _timer.Dispose();
            }

            private void OnElapsed()
            {
                // The returned task is discarded, so the timer thread does not wait for the UI
                // thread to run the tick.
                _ = _factory._uiThreadDispatcher.ExecuteAsync(() =>
                {
                    if (_isStarted)
                    {
                        _tick();
                    }
                });
            }
        }
    }
}
