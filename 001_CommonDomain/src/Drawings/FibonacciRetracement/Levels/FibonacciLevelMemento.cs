namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
    /// <summary>
    /// What is saved of one Fibonacci level.
    /// </summary>
    public class FibonacciLevelMemento
    {
        public double Percentage { get; set; }
        public bool IsDisplayed { get; set; }
    }
}
