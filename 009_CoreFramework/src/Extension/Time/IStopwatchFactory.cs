namespace Core.Framework.Extension.Time
{
    public interface IStopwatchFactory
    {
        /// <summary>
        /// Gives a new stopwatch that is not running.
        /// </summary>
        IStopwatch Create();
    }
}
