using Common.Domain.Application.Themes;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// Gives the chart's colours for a theme.
    /// </summary>
    public interface IColorConfigurationProvider
    {
        IChartColorConfiguration GetConfiguration(Theme theme);
    }
}
