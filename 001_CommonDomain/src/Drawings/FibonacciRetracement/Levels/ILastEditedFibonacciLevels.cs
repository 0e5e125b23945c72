namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
    /// <summary>
    /// The levels the user last gave a Fibonacci retracement; new retracements start with them.
    /// </summary>
    public interface ILastEditedFibonacciLevels
    {
        IFibonacciLevel[] Levels { get; }

        void SetLevels(IFibonacciLevel[] levels);
    }
}
