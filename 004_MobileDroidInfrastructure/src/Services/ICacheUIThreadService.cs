using System;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Values kept on the UI thread while the app is in use, dropped when it goes to the background
    /// or memory runs short.
    /// </summary>
    public interface ICacheUIThreadService<TKey, TValue> : IDisposable
    {
        void Add(TKey key, TValue value);

        bool TryGetValue(TKey key, [NotNullWhen(true)] out TValue value);
    }
}
