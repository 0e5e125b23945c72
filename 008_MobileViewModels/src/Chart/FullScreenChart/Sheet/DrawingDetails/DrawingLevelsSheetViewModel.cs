using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// One row per level of a Fibonacci retracement. An edited level is written back to the
    /// drawing as a whole set of levels, so the drawing raises LevelsUpdated and the edit becomes
    /// the levels that new retracements start from.
    /// </summary>
    public sealed class DrawingLevelsSheetViewModel : ViewModel, IDrawingLevelsSheetViewModel, IDisposable
    {
        private readonly IMainThreadFibonacciRetracement _drawing;
        private readonly FibonacciLevelDrawingParameterViewModel[] _levels;
        private readonly IFibonacciLevel[] _editedLevels;

        public DrawingLevelsSheetViewModel(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, IMainThreadFibonacciRetracement drawing)
        {
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            _drawing = drawing;
            // The drawing replaces its level objects on every SetLevels; the rows keep editing the
            // first ones, which are handed back whole each time.
            _editedLevels = drawing.Levels;
            _levels = _editedLevels.Select(level => new FibonacciLevelDrawingParameterViewModel(mainThreadChartColorsViewModel, level)).ToArray();
            foreach (var level in _levels)
            {
                level.PropertyChanged += OnLevelChanged;
            }
        }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IEnumerable<IParameterViewModel> Parameters => _levels;

        private void OnLevelChanged(object sender, PropertyChangedEventArgs e)
        {
            _drawing.SetLevels(_editedLevels);
        }

        public void Dispose()
        {
            foreach (var level in _levels)
            {
                level.PropertyChanged -= OnLevelChanged;
                level.Dispose();
            }
        }
    }
}
