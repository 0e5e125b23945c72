/*
 * Shows a settings-sheet entry by a title instead of an icon, passing
 * SheetDrawingParameterIcon.None to the base and keeping the title itself. The command factory,
 * the factory of parameter view models and the chart colours go unchanged to the base class, which
 * owns the rest of the entry's behaviour.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    /// <summary>
    /// Sheet entry named by a text, such as the price levels of a drawing.
    /// </summary>
    public sealed class DrawingParametersSheetTextParameterViewModel : DrawingParametersSheetParameterViewModel, IDrawingParametersSheetTextParameterViewModel
    {
        public DrawingParametersSheetTextParameterViewModel(IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                            Func<IEnumerable<IParameterViewModel>> parameterViewModelFactory,
                                                            string title,
                                                            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
            : base(mobileRelayCommandFactory, parameterViewModelFactory, SheetDrawingParameterIcon.None, mainThreadChartColorsViewModel)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
