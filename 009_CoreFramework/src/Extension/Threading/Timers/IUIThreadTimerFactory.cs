using System;

namespace Core.Framework.Extension.Threading.Timers
{
    public interface IUIThreadTimerFactory
    {
        /// <summary>
        /// Creates a stopped timer that runs the tick on the UI thread each interval once started.
        /// </summary>
        IUIThreadTimer CreateUIThreadTimer(Action tick, TimeSpan interval);
    }
}
