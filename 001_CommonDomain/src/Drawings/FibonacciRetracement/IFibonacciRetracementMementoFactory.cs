namespace Common.Domain.Drawings.FibonacciRetracement
{
    public interface IFibonacciRetracementMementoFactory
    {
        /// <summary>
        /// A new retracement's settings, with the levels it starts with.
        /// </summary>
        FibonacciRetracementMemento Create();
    }
}
