using Common.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// A setting of one drawing: it is set on the drawing, whose repository saves it, and its
    /// properties are raised again whenever the drawing's settings change.
    /// </summary>
    public abstract class DrawingSettingParameterViewModelBase : ViewModel, IParameterViewModel
    {
        private readonly string[] _drawingProperties;

        protected DrawingSettingParameterViewModelBase(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, IMainThreadDrawing drawing, params string[] drawingProperties)
        {
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            Drawing = drawing;
            _drawingProperties = drawingProperties;
            drawing.SettingsChanged += OnDrawingSettingsChanged;
        }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        protected IMainThreadDrawing Drawing { get; }

        protected virtual void OnDrawingSettingsChanged(IMainThreadDrawing drawing)
        {
            foreach (var property in _drawingProperties)
            {
                RaisePropertyChanged(property);
            }
        }

        public virtual void Dispose()
        {
            Drawing.SettingsChanged -= OnDrawingSettingsChanged;
        }
    }
}
