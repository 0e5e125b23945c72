using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// One time frame of the sheet, highlighted while selected.
    /// </summary>
    public interface IFavoriteChartFramePeriodViewModel : IViewModel
    {
        string Title { get; }

        bool IsSelected { get; }

        IMobileCommand ClickCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
