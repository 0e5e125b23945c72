/*
 * Container-registered factory that builds a new email value source on each Create call, each
 * sharing the one connection status provider injected here. Each returned source subscribes to
 * that provider's ProfileUpdated event, and disposing the source removes the subscription.
 */
using Common.Domain.Connection;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Mobile.ViewModels.CId
{
    [Export(typeof(ICIdEmailValueSourceFactory))]
    public class CIdEmailValueSourceFactory : ICIdEmailValueSourceFactory
    {
        #region Construction

        public CIdEmailValueSourceFactory(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
        }

        #endregion

        #region ICIdEmailValueSourceFactory

        public IValueSourcePerDependency<string> Create()
        {
            return new CIdEmailValueSource(_cIdMainConnectionStatusProvider);
        }

        #endregion

        #region Fields

        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

        #endregion
    }
}
