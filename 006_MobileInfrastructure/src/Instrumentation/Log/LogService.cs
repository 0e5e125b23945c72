using System.Diagnostics;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// Writes each event as one line to the trace listeners.
    /// </summary>
    public sealed class LogService : ILogService
    {
        public void AddEvent(LogEvent logEvent)
        {
            Trace.WriteLine(logEvent.ToString());
        }

        public void Flush()
        {
            Trace.Flush();
        }
    }
}
