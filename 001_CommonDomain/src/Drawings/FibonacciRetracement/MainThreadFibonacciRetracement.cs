using System;
using System.Linq;
using Common.Domain.Drawings.FibonacciRetracement.Levels;

namespace Common.Domain.Drawings.FibonacciRetracement
{
    /// <summary>
    /// Its levels stand over the level mementos of its <see cref="FibonacciRetracementMemento"/>.
    /// </summary>
    public sealed class MainThreadFibonacciRetracement : MainThreadDrawing, IMainThreadFibonacciRetracement
    {
        public MainThreadFibonacciRetracement(DrawingMemento memento) : base(memento)
        {
            Levels = CreateLevels();
        }

        public IFibonacciLevel[] Levels { get; private set; }

        public event Action<IMainThreadFibonacciRetracement> LevelsUpdated;

        /// <summary>
        /// Saves a copy of the given levels' values as this retracement's levels, then raises
        /// <see cref="LevelsUpdated"/>.
        /// </summary>
        public void SetLevels(IFibonacciLevel[] levels)
        {
            ((FibonacciRetracementMemento)Memento).Levels = levels
                .Select(level => new FibonacciLevelMemento { Percentage = level.Percentage, IsDisplayed = level.IsDisplayed, LineWidth = level.LineWidth, LineDash = level.LineDash, Color = level.Color })
                .ToArray();
            Levels = CreateLevels();
            LevelsUpdated?.Invoke(this);
            // The repository saves on settings changes only; raising one saves the new levels.
            RaiseSettingsChanged();
        }

        private IFibonacciLevel[] CreateLevels()
        {
            return ((FibonacciRetracementMemento)Memento).Levels
                .Select(levelMemento => (IFibonacciLevel)new FibonacciLevel(levelMemento))
                .ToArray();
        }
    }
}
