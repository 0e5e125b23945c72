namespace Common.Domain.MemoryProfiling
{
    /// <summary>
    /// The monitored objects add themselves when made and remove themselves when finalized, so
    /// that a memory profiler can tell a leak. No profiler is in the build, so nothing is kept.
    /// </summary>
    public static class MemoryMonitorService
    {
        public static void Add(object instance)
        {
        }

        public static void Remove()
        {
        }
    }
}
