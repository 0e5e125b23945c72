using System;
using Common.Domain.CId;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Mobile.Infrastructure.Server.Connection.CId;

namespace Mobile.Infrastructure.Connection.Copy
{
    /// <summary>
    /// Signs in again with the saved tokens: on <see cref="Resume"/>, and each time the scheduler
    /// asks for it after the connection was lost. Suspended, it signs in no more.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(ICopyAutoLoginService))]
    public sealed class CopyAutoLoginService : ICopyAutoLoginService
    {
        #region Fields

        private readonly ICopyConnectionManager _connectionManager;
        private readonly ICIdLoginPersistenceManager _loginPersistenceManager;
        private readonly IReconnectScheduler _reconnectScheduler;
        private bool _isSuspended;

        #endregion

        #region Construction

        public CopyAutoLoginService(ICopyConnectionManager connectionManager,
            ICIdLoginPersistenceManager loginPersistenceManager, IReconnectScheduler reconnectScheduler)
        {
            _connectionManager = connectionManager;
            _loginPersistenceManager = loginPersistenceManager;
            _reconnectScheduler = reconnectScheduler;
            _connectionManager.ConnectionLost += OnConnectionLost;
            _reconnectScheduler.ReconnectRequested += Login;
        }

        #endregion

        #region Implementation of ICopyAutoLoginService

        public event Action<Error> LoginFailed;

        public void Suspend()
        {
            _isSuspended = true;
        }

        public void Resume()
        {
            _isSuspended = false;
            Login();
        }

        #endregion

        #region Methods

        private void OnConnectionLost()
        {
            if (!_isSuspended)
            {
                _reconnectScheduler.Schedule();
            }
        }

        /// <summary>
        /// Only a disconnected machine takes a sign-in, and only saved tokens that ask for it are
        /// used.
        /// </summary>
        private void Login()
        {
            var saved = _loginPersistenceManager.LastAuthentication;
            if (_isSuspended || saved == null || !saved.IsAutoLoginNeededOnNextStart
                || _connectionManager.ConnectionState != CIdMainConnectionState.Disconnected)
            {
                return;
            }

            _connectionManager.LoginWithToken(saved.AuthToken, saved.ReconnectToken)
                .OnSuccess(r => _reconnectScheduler.OnReconnectSucceeded())
                .OnFailure(r => LoginFailed?.Invoke(r.Error));
        }

        #endregion
    }
}
