namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// The link the app was opened with, if any.
    /// </summary>
    public interface IStartupLinkProvider
    {
    }
}
