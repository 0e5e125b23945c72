/*
 * Exposes a saved level's visibility, percentage, line width, dash and optional colour as
 * properties. These read and write the memento directly, and this object keeps no copy of its own.
 * Two FibonacciLevel objects over the same memento therefore see each other's changes at once, and
 * no value is checked or clamped.
 */
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
    /// <summary>
    /// A Fibonacci level over its saved values: every change is written to the memento.
    /// </summary>
    public sealed class FibonacciLevel : IFibonacciLevel
    {
        private readonly FibonacciLevelMemento _memento;

        public FibonacciLevel(FibonacciLevelMemento memento)
        {
            _memento = memento;
        }

        public bool IsDisplayed
        {
            get => _memento.IsDisplayed;
            set => _memento.IsDisplayed = value;
        }

        public double Percentage
        {
            get => _memento.Percentage;
            set => _memento.Percentage = value;
        }

        public int LineWidth
        {
            get => _memento.LineWidth;
            set => _memento.LineWidth = value;
        }

        public int LineDash
        {
            get => _memento.LineDash;
            set => _memento.LineDash = value;
        }

        /// <summary>
        /// A null colour is stored as null, and no default colour is put in its place.
        /// </summary>
        public Color? Color
        {
            get => _memento.Color;
            set => _memento.Color = value;
        }
    }
}
