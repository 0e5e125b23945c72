namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// An entry of the activity feed.
    /// </summary>
    public interface IBlotterItem
    {
    }
}
