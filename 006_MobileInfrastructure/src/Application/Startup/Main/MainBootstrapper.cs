/*
 * A singleton entry point for app start. Initialize writes one log line and then calls Start on
 * the injected startup handler, passing null as the hint.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Bootstrapper;

namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Hands the start on to the startup handler, which opens the first screen.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMainBootstrapper))]
    public sealed class MainBootstrapper : IMainBootstrapper
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainBootstrapper));

        private readonly IApplicationStartupHandler _applicationStartupHandler;

        public MainBootstrapper(IApplicationStartupHandler applicationStartupHandler)
        {
            _applicationStartupHandler = applicationStartupHandler;
        }

        public void Initialize()
        {
            // The log line comes before Start, so the call shows in the log even if Start throws.
            _logger.Info("Initialize");
            _applicationStartupHandler.Start(null);
        }
    }
}
