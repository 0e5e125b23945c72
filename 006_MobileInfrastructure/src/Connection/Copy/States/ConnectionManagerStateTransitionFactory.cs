/*
 * Builds the transition object that the connection states use to move between states. It is
 * registered per dependency under the "Copy" key and holds the four services that the concrete
 * states need. Each Create call wraps the caller's move-to-state callback in a new
 * CopyConnectionStateTransition that passes those services on. The callback decides what moving to
 * a state means; this factory only bundles it with the dependencies.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IConnectionManagerStateTransitionFactory))]
    public sealed class ConnectionManagerStateTransitionFactory : IConnectionManagerStateTransitionFactory
    {
        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;
        private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;
        private readonly ICIdProtoAuthRequestsFactory _cIdProtoAuthRequestsFactory;
        private readonly ICIdProfileTranslator _userProfileTranslator;

        public ConnectionManagerStateTransitionFactory(ICIdProtoAuthRequestsFactory cIdProtoAuthRequestsFactory,
            ICIdProfileTranslator userProfileTranslator,
            ICIdLoginPersistenceManager cIdLoginPersistenceManager,
            IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _cIdProtoAuthRequestsFactory = cIdProtoAuthRequestsFactory;
            _userProfileTranslator = userProfileTranslator;
            _cIdLoginPersistenceManager = cIdLoginPersistenceManager;
            _cancellationTokenFactory = cancellationTokenFactory;
        }

        /// <summary>
        /// moveToStateAction receives each newly built state. The transition never calls
        /// Initialize, Enter or Exit, so the owner of the callback has to do that.
        /// </summary>
        public ICopyConnectionStateTransition Create(Action<ICopyConnectionState> moveToStateAction)
        {
            return new CopyConnectionStateTransition(moveToStateAction, _cIdProtoAuthRequestsFactory,
                _userProfileTranslator, _cIdLoginPersistenceManager, _cancellationTokenFactory);
        }
    }
}
