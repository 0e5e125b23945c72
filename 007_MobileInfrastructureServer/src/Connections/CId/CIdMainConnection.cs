using System;
using System.Threading;
using Common.Connection;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.User;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connections.CId
{
    /// <summary>
    /// Ready while the link that the sign-in form or the start's automatic sign-in handed over is
    /// open, with its user logged in; requests go on that link. A new profile that the server sends
    /// replaces the user's. Used on the main thread.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICIdMainConnection), typeof(ICIdMainConnectionStatusProvider), typeof(ICIdCommunicator))]
    public sealed class CIdMainConnection : ReadyStatusProviderBase, ICIdMainConnection
    {
        #region Fields

        private readonly ICIdProfileTranslator _profileTranslator;
        private IWebViewSignInConnection _connection;

        #endregion

        #region Construction

        public CIdMainConnection(ICIdProfileTranslator profileTranslator, IResponsePublisher responsePublisher)
            : base(ThreadKind.Main)
        {
            _profileTranslator = profileTranslator;
            responsePublisher.RegisterCallback<ProtoCHCtidUpdateEvent>(OnProfileUpdated);
        }

        #endregion

        #region Implementation of ICIdMainConnection

        public IUser LoggedInUser { get; private set; }

        public event Action ProfileUpdated;

        public void SignIn(IWebViewSignInConnection connection, ProtoCHCtidProfile profile)
        {
            if (_connection != connection)
            {
                if (_connection != null)
                {
                    _connection.Disconnected -= OnDisconnected;
                    _connection.Disconnect();
                    _connection.Dispose();
                }

                _connection = connection;
                _connection.Disconnected += OnDisconnected;
            }

            LoggedInUser = _profileTranslator.ToDomain(profile);
            IsReady = true;
            ProfileUpdated.Raise();
        }

        /// <summary>
        /// Sent on the signed-in link; only while one has been handed over.
        /// </summary>
        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null)
        {
            return _connection.SendRequestAsPromise(request, cancellationToken);
        }

        #endregion

        #region Methods

        private void OnDisconnected(DisconnectReason disconnectReason)
        {
            IsReady = false;
        }

        private void OnProfileUpdated(ProtoCHCtidUpdateEvent updateEvent, string clientMessageId)
        {
            LoggedInUser = _profileTranslator.ToDomain(updateEvent.Profile);
            ProfileUpdated.Raise();
        }

        #endregion
    }
}
