using Common.Domain.Application.Configuration;
using Core.BrokerConfiguration;
using Core.Container.Attributes;

namespace Common.Domain.Repositories
{
    /// <summary>
    /// The configuration of the build's own broker, from the set compiled into the app; null when
    /// the set does not hold it.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IBrokerConfigurationRepository))]
    public sealed class BrokerConfigurationRepository : IBrokerConfigurationRepository
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IPrecompiledBrokerConfigurationSetProvider _setProvider;

        public BrokerConfigurationRepository(IPrecompiledBrokerConfigurationSetProvider setProvider, IBuildConfiguration buildConfiguration)
        {
            _setProvider = setProvider;
            _buildConfiguration = buildConfiguration;
        }

        public IBrokerConfiguration CurrentBrokerConfiguration =>
            _setProvider.Set.TryGetValue(_buildConfiguration.OriginalBrokerName, out var configuration) ? configuration : null;
    }
}
