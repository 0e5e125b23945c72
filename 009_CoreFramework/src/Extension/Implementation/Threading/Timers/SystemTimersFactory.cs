using System;
using System.Threading;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    [Export(InstanceKind.Singleton, typeof(ISystemTimersFactory))]
    public sealed class SystemTimersFactory : ISystemTimersFactory
    {
        public ISystemTimer Create(Action callback, int dueTimeMilliseconds, int periodMilliseconds)
        {
            return new SystemTimer(new Timer(_ => callback(), null, dueTimeMilliseconds, periodMilliseconds));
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
