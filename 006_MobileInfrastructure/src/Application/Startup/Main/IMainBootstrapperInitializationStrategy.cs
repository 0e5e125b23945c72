namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Decides on which thread the platform runs <see cref="IMainBootstrapper.Initialize"/>.
    /// </summary>
    public interface IMainBootstrapperInitializationStrategy
    {
        void StartInitialization();
    }
}
