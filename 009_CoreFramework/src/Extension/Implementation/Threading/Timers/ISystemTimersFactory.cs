using System;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    public interface ISystemTimersFactory
    {
        /// <summary>
        /// Creates a timer armed with the given due time and period, in milliseconds.
        /// </summary>
        ISystemTimer Create(Action callback, int dueTimeMilliseconds, int periodMilliseconds);
    }
}
