/*
 * Declares the bindable surface of the chart drawings sheet: the chart colours, the selected
 * drawing group, five commands that switch the group, and one add command per drawing type. Only
 * getters are declared, so a view can read state here but can change it only by running the
 * commands.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The chart sheet listing the drawings, by group, that can be placed on the chart.
    /// </summary>
    public interface IChartDrawingsSheetViewModel : IViewModel
    {
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        /// <summary>
        /// Read-only on the interface, so the view cannot set the group directly.
        /// </summary>
        SelectedDrawingGroup SelectedDrawingGroup { get; }

        /// <summary>
        /// One command for each of the five groups: lines, price advisors, figures, Fibonacci and
        /// icons.
        /// </summary>
        IMobileCommand SelectLinesGroupCommand { get; }
        IMobileCommand SelectPriceAdvisorsGroupCommand { get; }
        IMobileCommand SelectFiguresGroupCommand { get; }
        IMobileCommand SelectFibonacciGroupCommand { get; }
        IMobileCommand SelectIconsGroupCommand { get; }

        /// <summary>
        /// The add commands sit flat on the interface, not grouped, so nothing here decides which
        /// of them appear under which group.
        /// </summary>
        IMobileCommand AddHorizontalLineCommand { get; }
        IMobileCommand AddVerticalLineCommand { get; }
        IMobileCommand AddTrendLineCommand { get; }
        IMobileCommand AddRayCommand { get; }
        IMobileCommand AddFibonacciRetracementCommand { get; }
        IMobileCommand AddFibonacciExpansionCommand { get; }
        IMobileCommand AddEquidistantPriceChannelCommand { get; }
        IMobileCommand AddRectangleCommand { get; }
        IMobileCommand AddTextCommand { get; }
        IMobileCommand AddEllipseCommand { get; }
        IMobileCommand AddArrowLineCommand { get; }
        IMobileCommand AddTriangleCommand { get; }
        IMobileCommand AddPitchforkAndrewsCommand { get; }
        IMobileCommand AddPitchforkSchiffCommand { get; }
        IMobileCommand AddPitchforkModifiedSchiffCommand { get; }
        IMobileCommand AddFibonacciArcCommand { get; }
        IMobileCommand AddFibonacciTimezonesCommand { get; }
        IMobileCommand AddFibonacciFanCommand { get; }
    }
}
