namespace Mobile.Infrastructure.Server.Services
{
    public interface IApplicationTypeStringProvider
    {
        /// <summary>
        /// The application type that the app reports to the servers.
        /// </summary>
        string ApplicationType { get; }
    }
}
