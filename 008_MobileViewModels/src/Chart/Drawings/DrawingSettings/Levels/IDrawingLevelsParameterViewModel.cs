using Core.Binding.Core;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    /// <summary>
    /// The row that opens the list of a drawing's levels.
    /// </summary>
    public interface IDrawingLevelsParameterViewModel : IParameterViewModel
    {
        IMobileCommand ClickCommand { get; }
    }
}
