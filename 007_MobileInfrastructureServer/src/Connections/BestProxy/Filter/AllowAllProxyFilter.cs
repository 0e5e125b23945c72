/*
 * Implements a proxy filter that accepts every proxy: Matches ignores its argument and always
 * returns true.
 */
using Common.Domain.Connection;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Filter
{
    internal class AllowAllProxyFilter : IProxyFilter
    {
        #region Implementation of IProxyFilter

        public bool Matches(IProxyInfo proxyInfo)
        {
            return true;
        }

        #endregion
    }
}
