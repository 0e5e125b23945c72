using System;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    public interface ISystemTimersFactory
    {
        ISystemTimer Create(Action callback, int dueTimeMilliseconds, int periodMilliseconds);
    }
}
