namespace Mobile.Infrastructure.Server.Services
{
    public interface IPlatformNameProvider
    {
        /// <summary>
        /// The name of the specific platform.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The label shared by every mobile platform.
        /// </summary>
        string CommonName { get; }
    }
}
