using System;

namespace Core.Framework.Extension.Threading.Timers
{
    /// <summary>
    /// A timer whose ticks run on the UI thread, once each interval while started.
    /// </summary>
    public interface IUIThreadTimer : IDisposable
    {
        void Start();

        void Stop();
    }
}
