using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher
{
    /// <summary>
    /// A dialog choosing whether a drawing is set up from its own shape or from the default shape.
    /// </summary>
    public interface IChartDrawingsSetUpSwitcherViewModel : IDialogViewModel, INavigatableViewModel
    {
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        string DescriptionText { get; }

        bool IsDrawingShapeSelected { get; }

        IMobileCommand DrawingShapeCommand { get; }

        IMobileCommand DefaultShapeCommand { get; }

        IMobileCommand SubmitCommand { get; }
    }
}
