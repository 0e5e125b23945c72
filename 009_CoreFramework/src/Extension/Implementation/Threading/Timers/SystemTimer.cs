using System;
using System.Threading;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    /// <summary>
    /// An <see cref="ISystemTimer"/> over <see cref="Timer"/>.
    /// </summary>
    public sealed class SystemTimer : ISystemTimer
    {
        private readonly Timer _timer;

        public SystemTimer(Action callback, int dueTimeMilliseconds, int periodMilliseconds)
        {
            _timer = new Timer(_ => callback(), null, dueTimeMilliseconds, periodMilliseconds);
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
