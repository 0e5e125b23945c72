namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// Whether the app is active, i.e. in front of the user, as seen from the main thread.
    /// </summary>
    public interface IActiveApplicationState : IApplicationState
    {
    }
}
