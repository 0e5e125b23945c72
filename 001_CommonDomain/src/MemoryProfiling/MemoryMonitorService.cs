using System.Threading;

namespace Common.Domain.MemoryProfiling
{
    /// <summary>
    /// Counts the monitored objects alive: each adds itself when made and removes itself when
    /// finalized, so a count that keeps growing shows a leak.
    /// </summary>
    public static class MemoryMonitorService
    {
        #region Fields

        private static int _aliveCount;

        #endregion

        public static int AliveCount => Volatile.Read(ref _aliveCount);

        public static void Add(object instance)
        {
            Interlocked.Increment(ref _aliveCount);
        }

        public static void Remove()
        {
            Interlocked.Decrement(ref _aliveCount);
        }
    }
}
