namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// A named logger: each call becomes one event of the log service.
    /// </summary>
    public partial class Logger
    {
        #region Fields

        private readonly ILogEventsFactory _logEventsFactory;
        private readonly ILogService _logService;
        private readonly string _name;

        #endregion
    }
}
