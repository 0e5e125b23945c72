using System;

namespace Core.Framework.Extension.Disposables
{
    /// <summary>
    /// A disposable that does nothing, for callers that must hand one back.
    /// </summary>
    public sealed class EmptyDisposable : IDisposable
    {
        public static readonly IDisposable Instance = new EmptyDisposable();

        private EmptyDisposable()
        {
        }

        public void Dispose()
        {
        }
    }
}
