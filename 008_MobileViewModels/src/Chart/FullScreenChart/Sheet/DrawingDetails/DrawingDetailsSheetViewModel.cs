using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.FibonacciRetracement;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// The selected drawing's quick settings: its colour, which opens the colour picker, and a
    /// retracement's levels. Every change goes to the drawing, whose repository saves it.
    /// </summary>
    public sealed class DrawingDetailsSheetViewModel : DrawingParametersSheetViewModelBase, IDrawingDetailsSheetViewModel
    {
        public DrawingDetailsSheetViewModel(IMobileRelayCommandFactory commandFactory, INavigationService navigationService,
            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, IMainThreadDrawing drawing, Action editDrawing)
            : base(mainThreadChartColorsViewModel, CreateParameters(commandFactory, navigationService, mainThreadChartColorsViewModel, drawing))
        {
            EditDrawingCommand = commandFactory.Create(editDrawing, null, true);
        }

        /// <summary>
        /// The drawings of the chart carry no text, so the sheet shows no text field.
        /// </summary>
        public TextParameterViewModel TextDrawingTextEditParameter => null;

        public IMobileCommand EditDrawingCommand { get; }

        private static IEnumerable<DrawingParametersSheetParameterViewModel> CreateParameters(IMobileRelayCommandFactory commandFactory,
            INavigationService navigationService, IMainThreadChartColorsViewModel colors, IMainThreadDrawing drawing)
        {
            var color = new DrawingParametersSheetColorParameterViewModel(commandFactory, Enumerable.Empty<IParameterViewModel>, SheetDrawingParameterIcon.None, colors, drawing);
            // The two pickers switch to each other; either one applies its colour to the drawing.
            void ShowStandard() => navigationService.Push(new StandardColorPickerPageViewModel(navigationService, drawing.Color, drawing.SetColor, ShowCustom));
            void ShowCustom() => navigationService.Push(new CustomColorPickerPageViewModel(navigationService, drawing.Color, Array.Empty<Color>(), drawing.SetColor, ShowStandard));
            color.Tapped += _ => ShowStandard();
            yield return color;

            if (drawing is IMainThreadFibonacciRetracement retracement)
            {
                var levels = new DrawingLevelsSheetViewModel(colors, retracement);
                yield return new DrawingParametersSheetParameterViewModel(commandFactory, () => levels.Parameters, SheetDrawingParameterIcon.FibonacciRetracement, colors, true);
            }
        }

        public override void Dispose()
        {
            EditDrawingCommand.Dispose();
            base.Dispose();
        }
    }
}
