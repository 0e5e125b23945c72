using System;

namespace Core.Framework.Extension.Disposables
{
    /// <summary>
    /// Runs the given action when disposed.
    /// </summary>
    public sealed class RelayDisposable : IDisposable
    {
        private readonly Action _dispose;

        public RelayDisposable(Action dispose)
        {
            _dispose = dispose;
        }

        public void Dispose()
        {
            _dispose();
        }
    }
}
