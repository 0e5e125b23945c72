namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// The app's log, which every logger writes to.
    /// </summary>
    public interface ILogService
    {
        void AddEvent(LogEvent logEvent);

        void Flush();
    }
}
