using System;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    /// <summary>
    /// The levels of a Fibonacci retracement under one header. An edited level is written back to
    /// the drawing as a whole set of levels, which its repository saves.
    /// </summary>
    public sealed class DrawingLevelsListViewModel : ViewModel, IDrawingLevelsListViewModel, IDisposable
    {
        private readonly IMainThreadFibonacciRetracement _drawing;
        private readonly IFibonacciLevel[] _editedLevels;
        private readonly ExtendedDrawingLevelViewModel[] _levels;
        private readonly ExpandableCollectionAdapter _rows = new ExpandableCollectionAdapter();

        public DrawingLevelsListViewModel(IMainThreadFibonacciRetracement drawing)
        {
            _drawing = drawing;
            // The drawing replaces its level objects on every SetLevels; the rows keep editing the
            // first ones, which are handed back whole each time.
            _editedLevels = drawing.Levels;
            _levels = _editedLevels.Select(level => new ExtendedDrawingLevelViewModel(level, () => drawing.Color)).ToArray();
            foreach (var level in _levels)
            {
                level.PropertyChanged += OnLevelChanged;
            }

            _rows.Reset(_levels.Prepend<object>(new DrawingLevelGroupViewModel(MobileStrings.Levels)));
        }

        public IExpandableCollectionAdapter Levels => _rows;

        private void OnLevelChanged(object sender, PropertyChangedEventArgs e)
        {
            _drawing.SetLevels(_editedLevels);
        }

        public void Dispose()
        {
            foreach (var level in _levels)
            {
                level.PropertyChanged -= OnLevelChanged;
            }
        }
    }
}
