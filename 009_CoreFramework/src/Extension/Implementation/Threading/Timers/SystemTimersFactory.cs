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
            return new SystemTimer(callback, dueTimeMilliseconds, periodMilliseconds);
        }

        public IDisposable CreateThreadingTimer(Action callback, int dueTimeMilliseconds)
        {
            return Create(callback, dueTimeMilliseconds, Timeout.Infinite);
        }
    }
}
