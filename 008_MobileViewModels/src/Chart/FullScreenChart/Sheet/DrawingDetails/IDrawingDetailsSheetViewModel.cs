using Core.Binding.Core;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// The chart sheet of the selected drawing: its text, if it has one, its quick settings, and
    /// the way to all of its settings.
    /// </summary>
    public interface IDrawingDetailsSheetViewModel : IDrawingParametersSheetViewModel
    {
        TextParameterViewModel TextDrawingTextEditParameter { get; }

        IMobileCommand EditDrawingCommand { get; }
    }
}
