using Common.Domain.Drawings.Magnet;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet
{
    /// <summary>
    /// Magnet tile of the options sheet; a tap moves on to the next magnet type.
    /// </summary>
    public interface IChartMagnetOptionSheetItemViewModel : IViewModel
    {
        MagnetType CurrentMagnetType { get; }

        IMobileCommand ClickCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
