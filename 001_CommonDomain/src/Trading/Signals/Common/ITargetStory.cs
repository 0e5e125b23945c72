namespace Common.Domain.Trading.Signals.Common
{
    /// <summary>
    /// The analysis text of a trading signal.
    /// </summary>
    public interface ITargetStory
    {
        string Title { get; }

        string Summary { get; }
    }
}
