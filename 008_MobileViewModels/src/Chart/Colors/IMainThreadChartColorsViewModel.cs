using Common.Domain.Application.Themes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// The chart's colours for the current theme, read on the main thread. Sheet entries hand it on
    /// to their views, which bind to it.
    /// </summary>
    public interface IMainThreadChartColorsViewModel : IViewModel
    {
        IChartColorConfiguration Configuration { get; }

        Theme Theme { get; }
    }
}
