using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The build's troubleshooting page, opened in the device's browser: it checks the device's
    /// reach of the app's servers.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ITroubleshootingService))]
    public sealed class TroubleshootingService : ITroubleshootingService
    {
        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;

        public TroubleshootingService(IBuildConfiguration buildConfiguration, IBrowserService browserService)
        {
            _buildConfiguration = buildConfiguration;
            _browserService = browserService;
        }

        public void ShowTroubleshooting()
        {
            _browserService.OpenUrl(_buildConfiguration.CBraltarTroubleshootingUrl);
        }
    }
}
