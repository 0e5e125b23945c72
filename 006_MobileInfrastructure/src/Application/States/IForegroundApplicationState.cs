namespace Mobile.Infrastructure.Application.States
{
    /// <summary>
    /// Whether the app is in the foreground, as the platform's lifecycle reports it: Activated is
    /// raised each time the app comes to the foreground, Deactivated each time it goes to the
    /// background.
    /// </summary>
    public interface IForegroundApplicationState : IApplicationState
    {
    }
}
