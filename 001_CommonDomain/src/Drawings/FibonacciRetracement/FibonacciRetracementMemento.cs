using Common.Domain.Drawings.FibonacciRetracement.Levels;

namespace Common.Domain.Drawings.FibonacciRetracement
{
    /// <summary>
    /// What is saved of a Fibonacci retracement: a drawing's settings and its levels.
    /// </summary>
    public class FibonacciRetracementMemento : DrawingMemento
    {
        public FibonacciLevelMemento[] Levels { get; set; }
    }
}
