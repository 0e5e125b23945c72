namespace Common.Domain.Trading.Signals.Common
{
    /// <summary>
    /// A trading signal with its analysis story and chart image.
    /// </summary>
    public interface ITradingCentralTarget
    {
        ITargetStory Story { get; }

        string ImageUrl { get; }

        TargetTerm Term { get; }
    }
}
