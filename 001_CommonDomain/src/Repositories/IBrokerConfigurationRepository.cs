using Core.BrokerConfiguration;

namespace Common.Domain.Repositories
{
    /// <summary>
    /// The configurations of the brokers the build serves.
    /// </summary>
    public interface IBrokerConfigurationRepository
    {
        /// <summary>
        /// The configuration of the broker the app is working with now.
        /// </summary>
        IBrokerConfiguration CurrentBrokerConfiguration { get; }
    }
}
