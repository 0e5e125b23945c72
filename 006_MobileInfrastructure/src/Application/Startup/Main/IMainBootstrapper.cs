namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Starts the app once its container is built.
    /// </summary>
    public interface IMainBootstrapper
    {
        void Initialize();
    }
}
