/*
 * Shows the standard palette as swatches for one drawing and applies a tapped swatch to the
 * drawing. A separate command pushes a custom colour picker for colours outside the palette. Each
 * swatch's IsSelected flag is recomputed from the drawing's colour at construction and whenever
 * the drawing's settings change. The comparison looks at red, green and blue only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings;
using Core.Framework.Extension.System;
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    /// <summary>
    /// A row of the standard colours for a drawing. A picked swatch recolours the drawing and keeps
    /// its opacity; the swatch of the drawing's colour is the selected one, none for a custom colour.
    /// </summary>
    public sealed class ColorRowParameterViewModel : DrawingSettingParameterViewModelBase
    {
        private readonly ColorViewModel[] _colors;

        public ColorRowParameterViewModel(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, INavigationService navigationService, IMainThreadDrawing drawing)
            : base(mainThreadChartColorsViewModel, drawing, nameof(Color), nameof(SelectedColorViewModel))
        {
            // Select is handed to every swatch as its callback.
            _colors = StandardColorPickerViewModel.Palette.Select(color => new ColorViewModel(color, Select)).ToArray();
            // The custom page starts from the current Color and is given Drawing.SetColor to apply
            // its result.
            SelectCustomColorCommand = new MobileRelayCommand(
                () => navigationService.Push(new CustomColorPickerPageViewModel(navigationService, Color, Array.Empty<Color>(), Drawing.SetColor, () => { })),
                null,
                true);
            MarkSelected();
        }

        public IEnumerable<IColorViewModel> SelectableColors => _colors;

        /// <summary>
        /// Null when no swatch matches; if several matched, the first one would be returned.
        /// </summary>
        public IColorViewModel SelectedColorViewModel => _colors.FirstOrDefault(c => c.IsSelected);

        public Color Color => Drawing.Color;

        public IMobileCommand SelectCustomColorCommand { get; }

        private void Select(ColorViewModel color)
        {
            // Keeps the current alpha: a drawing with A=128 and the blue swatch (0,0,255) give
            // (128,0,0,255).
            Drawing.SetColor(Color.FromArgb(Color.A, color.Color.R, color.Color.G, color.Color.B));
        }

        private void MarkSelected()
        {
            foreach (var color in _colors)
            {
                // Alpha is ignored, so a drawing at (128,255,0,0) still selects the (255,0,0)
                // swatch.
                color.IsSelected = color.Color.R == Color.R && color.Color.G == Color.G && color.Color.B == Color.B;
            }
        }

        protected override void OnDrawingSettingsChanged(IMainThreadDrawing drawing)
        {
            // The flags are refreshed before the base handler runs, so anything that handler
            // triggers reads the new selection.
            MarkSelected();
            base.OnDrawingSettingsChanged(drawing);
        }

        public override void Dispose()
        {
            SelectCustomColorCommand.Dispose();
            base.Dispose();
        }
    }
}
