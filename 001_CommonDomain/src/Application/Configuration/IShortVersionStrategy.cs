namespace Common.Domain.Application.Configuration
{
    /// <summary>
    /// Shortens a full version number for display.
    /// </summary>
    public interface IShortVersionStrategy
    {
    }
}
