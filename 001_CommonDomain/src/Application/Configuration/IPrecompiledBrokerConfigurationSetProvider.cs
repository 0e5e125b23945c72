using System.Collections.Generic;
using Core.BrokerConfiguration;

namespace Common.Domain.Application.Configuration
{
    /// <summary>
    /// The broker table built into the app, by broker name.
    /// </summary>
    public interface IPrecompiledBrokerConfigurationSetProvider
    {
        Dictionary<string, IBrokerConfiguration> Set { get; }
    }
}
