/*
 * Adds a "theme" property to each internal analytic event it receives. The value is the injected
 * service's current color theme, converted with ToAnalyticString.
 */
using Common.Domain.Application;
using Common.Domain.Application.Themes;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    [Export(InstanceKind.Singleton, typeof(IColorThemePropertyProvider))]
    public class MobileColorThemePropertyProvider : IColorThemePropertyProvider
    {
        private readonly ICurrentThemeService _currentThemeService;

        public MobileColorThemePropertyProvider(ICurrentThemeService currentThemeService)
        {
            _currentThemeService = currentThemeService;
        }

        public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
        {
            // The theme is read again on every call, so each event carries whatever the service
            // reports at that moment.
            var currentTheme = _currentThemeService.CurrentTheme;
            internalAnalyticEvent.AddProperty("theme", currentTheme.ToAnalyticString());
        }
    }
}
