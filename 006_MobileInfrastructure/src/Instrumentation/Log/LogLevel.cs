namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// How much a log event matters, from the least to the most.
    /// </summary>
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error
    }
}
