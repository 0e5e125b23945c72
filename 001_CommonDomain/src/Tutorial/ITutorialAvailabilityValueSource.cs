namespace Common.Domain.Tutorial
{
    /// <summary>
    /// Whether the app's tutorial can be shown.
    /// </summary>
    public interface ITutorialAvailabilityValueSource
    {
    }
}
