namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
    /// <summary>
    /// Saved Fibonacci levels. Until something is saved, they are the usual retracement levels,
    /// all shown.
    /// </summary>
    public class FibonacciLevelCollectionMemento
    {
        public FibonacciLevelMemento[] Levels { get; set; } =
        {
            new FibonacciLevelMemento { Percentage = 0, IsDisplayed = true },
            new FibonacciLevelMemento { Percentage = 23.6, IsDisplayed = true },
            new FibonacciLevelMemento { Percentage = 38.2, IsDisplayed = true },
            new FibonacciLevelMemento { Percentage = 50, IsDisplayed = true },
            new FibonacciLevelMemento { Percentage = 61.8, IsDisplayed = true },
            new FibonacciLevelMemento { Percentage = 100, IsDisplayed = true }
        };
    }
}
