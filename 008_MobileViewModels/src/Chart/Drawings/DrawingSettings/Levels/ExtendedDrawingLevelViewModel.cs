/*
 * Edits one Fibonacci level by reading and writing its properties directly, keeping no copy of
 * them. Each setter writes only when the value differs and then raises that property's change
 * notice. Fixed bounds and step sizes limit the editors to a line width of 1 to 10 and a dash of 0
 * to 10, in steps of 1.
 */
using System;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    /// <summary>
    /// One level with its line: shown or not, percentage, width, dash and colour, each written to
    /// the level.
    /// </summary>
    public sealed class ExtendedDrawingLevelViewModel : ViewModel
    {
        private readonly Func<Color> _drawingColor;
        private readonly IFibonacciLevel _level;

        public ExtendedDrawingLevelViewModel(IFibonacciLevel level, Func<Color> drawingColor)
        {
            _level = level;
            _drawingColor = drawingColor;
        }

        public bool IsDisplayed
        {
            get => _level.IsDisplayed;
            set => Set(_level.IsDisplayed, value, v => _level.IsDisplayed = v);
        }

        public double Percentage
        {
            get => _level.Percentage;
            set => Set(_level.Percentage, value, v => _level.Percentage = v);
        }

        public int LineWidth
        {
            get => _level.LineWidth;
            set => Set(_level.LineWidth, value, v => _level.LineWidth = v);
        }

        public int? MinLineWidth => 1;

        public int? MaxLineWidth => 10;

        public int LineWidthStepSize => 1;

        public int LineDash
        {
            get => _level.LineDash;
            set => Set(_level.LineDash, value, v => _level.LineDash = v);
        }

        public int? MinLineDash => 0;

        public int? MaxLineDash => 10;

        public int LineDashStepSize => 1;

        /// <summary>
        /// The drawing's colour until the level is given its own.
        /// </summary>
        public Color Color
        {
            // drawingColor is called on every read, so a level without its own colour follows
            // later changes to the drawing's colour.
            get => _level.Color ?? _drawingColor();
            // Compares with the shown colour, so setting a level that has no colour of its own to
            // the drawing's colour stores nothing and leaves it following the drawing.
            set => Set(Color, value, v => _level.Color = v);
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter announces a change
        /// to itself.
        /// </summary>
        private void Set<T>(T current, T value, Action<T> store, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (!Equals(current, value))
            {
                store(value);
                RaisePropertyChanged(propertyName);
            }
        }
    }
}
