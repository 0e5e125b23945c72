/*
 * Supplies the application's current color theme as a singleton; the value is fixed at Dark and
 * never changes.
 */
using Common.Domain.Application;
using Common.Domain.Application.Themes;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Application.Themes
{
    [Export(InstanceKind.Singleton, typeof(ICurrentThemeService))]
    public class MobileCurrentThemeService : ICurrentThemeService
    {
        public ColorTheme CurrentTheme => ColorTheme.Dark;
    }
}
