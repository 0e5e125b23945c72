/*
 * Holds a key/value cache that empties itself when the application is deactivated or a full memory
 * cleanup is requested. The constructor subscribes ClearCache to both events, and Dispose removes
 * those subscriptions. Add and ClearCache assert they run on the UI thread; reads do not.
 */
using Mobile.Droid.Infrastructure.Application;
using Core.Framework.Extension.Threading.Asserts;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Droid.Infrastructure.Services
{
  public class CacheUIThreadService<TKey, TValue> : ICacheUIThreadService<TKey, TValue>
  {
    private readonly Dictionary<TKey, TValue> _cache = new Dictionary<TKey, TValue>();
    private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
    private readonly IDroidMemoryUIThreadEventsSource _memoryUIThreadEventsSource;

    public CacheUIThreadService(IForegroundUIThreadApplicationState foregroundUIThreadApplicationState, 
                                IDroidMemoryUIThreadEventsSource memoryUIThreadEventsSource)
    {
      _foregroundUIThreadApplicationState = foregroundUIThreadApplicationState;
      _memoryUIThreadEventsSource = memoryUIThreadEventsSource;
      _foregroundUIThreadApplicationState.Deactivated += ClearCache;
      _memoryUIThreadEventsSource.FullMemoryCleanupRequired += ClearCache;
    }

    public void Add(TKey key, TValue value)
    {
      ThreadAssert.IsUI();
      // Dictionary.Add throws ArgumentException on a duplicate key, so adding a key that is
      // already present fails until the next clear.
      _cache.Add(key, value);
    }

    public bool TryGetValue(TKey key, [NotNullWhen(true)] out TValue value)
    {      
      // On a miss this returns false and sets value to default. Unlike Add, it makes no thread
      // assertion.
      return _cache.TryGetValue(key, out value);
    }

    private void ClearCache()
    {
      ThreadAssert.IsUI();
      _cache.Clear();
    }

    public void Dispose()
    {      
      _foregroundUIThreadApplicationState.Deactivated -= ClearCache;
      _memoryUIThreadEventsSource.FullMemoryCleanupRequired -= ClearCache;
    }
  }
}
