using Common.Domain.Application.Themes;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// Hands out one fixed colour set per theme; every theme but Light gets the dark set.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IColorConfigurationProvider))]
    public sealed class ColorConfigurationProvider : IColorConfigurationProvider
    {
        public IChartColorConfiguration GetConfiguration(Theme theme)
        {
            return theme == Theme.Light ? ChartColorConfiguration.Light : ChartColorConfiguration.Dark;
        }
    }
}
