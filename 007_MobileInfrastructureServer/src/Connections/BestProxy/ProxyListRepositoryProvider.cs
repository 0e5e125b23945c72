/*
 * Hands out the single proxy list repository that the container injects. It is stored once in the
 * constructor and exposed unchanged through a read-only property.
 */
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    [Export(InstanceKind.Singleton, typeof(IProxyListRepositoryProvider))]
    public sealed class ProxyListRepositoryProvider : IProxyListRepositoryProvider
    {
        public ProxyListRepositoryProvider(IProxyListRepository repository)
        {
            Repository = repository;
        }

        public IProxyListRepository Repository { get; }
    }
}
