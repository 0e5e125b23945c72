/*
 * Groups three settings controls for one drawing's colour: an opacity slider, a colour parameter
 * titled with the localized Color string, and a row of standard colours. All three are built here
 * from the same drawing and colours view model. The class owns them and disposes them together.
 * IsColorRowVisible is a plain flag with change notification that a bound view can set.
 */
using Common.Domain.Drawings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    /// <summary>
    /// A drawing's opacity slider and colour, with the row of colours shown instead of the slider
    /// while <see cref="IsColorRowVisible"/>.
    /// </summary>
    public sealed class ColorAndOpacityRowParameterViewModel : ViewModel, IParameterViewModel
    {
        private bool _isColorRowVisible;

        public ColorAndOpacityRowParameterViewModel(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, INavigationService navigationService, IMainThreadDrawing drawing)
        {
            SliderOpacityDrawingParameterViewModel = new SliderOpacityDrawingParameterViewModel(mainThreadChartColorsViewModel, drawing);
            ColorParameterViewModel = new DrawingColorParameterViewModel(mainThreadChartColorsViewModel, navigationService, MobileStrings.Color, drawing);
            ColorRowParameterViewModel = new ColorRowParameterViewModel(mainThreadChartColorsViewModel, navigationService, drawing);
        }

        public SliderOpacityDrawingParameterViewModel SliderOpacityDrawingParameterViewModel { get; }

        public DrawingColorParameterViewModel ColorParameterViewModel { get; }

        public ColorRowParameterViewModel ColorRowParameterViewModel { get; }

        public bool IsColorRowVisible
        {
            get => _isColorRowVisible;
            set => SetProperty(ref _isColorRowVisible, value);
        }

        /// <summary>
        /// The children are created in the constructor, so this is where they are disposed; each is
        /// disposed exactly once per call.
        /// </summary>
        public void Dispose()
        {
            SliderOpacityDrawingParameterViewModel.Dispose();
            ColorParameterViewModel.Dispose();
            ColorRowParameterViewModel.Dispose();
        }
    }
}
