namespace Common.Domain.TestInstrumentation
{
    /// <summary>
    /// Base of objects whose instances memory tests may track. It adds no behaviour of its own.
    /// </summary>
    public abstract class MemoryTrackingObject
    {
    }
}
