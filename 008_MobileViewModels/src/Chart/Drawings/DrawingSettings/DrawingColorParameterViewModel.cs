/*
 * Shows and edits a drawing's colour. The constructor wires two picker pages that can open each
 * other, and both hand the picked colour to Apply, which writes it through the Color property. The
 * command opens the standard page first. Both pages start from the colour current when they open.
 */
using System;
using Common.Domain.Drawings;
using Core.Framework.Extension.System;
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// The colour of a drawing under its name; the command opens the standard colour picker, which
    /// switches to the custom one, and either applies its colour to the drawing.
    /// </summary>
    public sealed class DrawingColorParameterViewModel : DrawingSettingParameterViewModelBase
    {
        public DrawingColorParameterViewModel(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, INavigationService navigationService, string name, IMainThreadDrawing drawing)
            : base(mainThreadChartColorsViewModel, drawing, nameof(Color))
        {
            Name = name;
            // Local functions capture this and navigationService, so each page is built on demand
            // with the colour at that moment.
            void Apply(Color color) => Color = color;
            void ShowStandard() => navigationService.Push(new StandardColorPickerPageViewModel(navigationService, Color, Apply, ShowCustom));
            // The custom page receives an empty array as its extra colours.
            void ShowCustom() => navigationService.Push(new CustomColorPickerPageViewModel(navigationService, Color, Array.Empty<Color>(), Apply, ShowStandard));
            // Only the standard picker opens directly; the custom one is reached from it.
            ShowColorPickerCommand = new MobileRelayCommand(ShowStandard, null, true);
        }

        public string Name { get; }

        public Color Color
        {
            get => Drawing.Color;
            set
            {
                // An unchanged colour is not written, so picking the same colour leaves the
                // drawing untouched.
                if (!Drawing.Color.Equals(value))
                {
                    Drawing.SetColor(value);
                }
            }
        }

        public IMobileCommand ShowColorPickerCommand { get; }

        public override void Dispose()
        {
            // Releases this class's command before the base disposes its own state.
            ShowColorPickerCommand.Dispose();
            base.Dispose();
        }
    }
}
