using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
    /// <summary>
    /// What is saved of one Fibonacci level.
    /// </summary>
    public class FibonacciLevelMemento
    {
        public double Percentage { get; set; }
        public bool IsDisplayed { get; set; }

        public int LineWidth { get; set; } = 1;

        public int LineDash { get; set; }

        /// <summary>
        /// Null while the level takes the drawing's colour.
        /// </summary>
        public Color? Color { get; set; }
    }
}
