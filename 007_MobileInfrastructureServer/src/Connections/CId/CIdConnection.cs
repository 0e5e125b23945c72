using System;
using System.Collections.Generic;
using System.Threading;
using Common.Connection.Connection;
using Common.Connection.Connection.CId.Translators;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Connection.PipelineManagement;
using Common.Connection.Connection.Services;
using Common.Connection.Promises;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Connection.Copy;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Server.Connections.BestProxy;

namespace Mobile.Infrastructure.Server.Connections.CId
{
    /// <summary>
    /// The link to the identity server that the copy connection signs in on. It opens through the
    /// best proxies in turn, and is connected once a proxy's link is open. Its loggers, and those of
    /// the other CId connections, are taken for this class within the connection's named factory.
    /// Used on the main thread.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(ICopyConnection), typeof(ICIdConnection))]
    public sealed class CIdConnection : ICopyConnection, ICIdConnection
    {
        #region Fields

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdErrorTranslator _errorTranslator;
        private readonly IHeartbeatService _heartbeatService;
        private readonly ILogger _logger;
        private readonly IPipelineManager _pipelineManager;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IProxyListRepository _proxyListRepository;

        private IPrivateCancellationToken _asyncConnectionCancellationToken;
        private bool _disconnectSilently;
        private IEnumerator<IProxyInfo> _endPointsEnumerator;
        private bool _isConnected;

        #endregion

        #region Construction

        public CIdConnection(IPipelineManagerFactory<ICIdPipelineFactory, IPipelineManager> pipelineManagerFactory,
            IFactory<IPipelineManager, IHeartbeatService> heartbeatServiceFactory,
            ICIdConnectionNameProvider cIdConnectionNameProvider,
            ICIdErrorTranslator errorTranslator,
            IBuildConfiguration buildConfiguration,
            IProxyListRepositoryProvider proxyListRepositoryProvider,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            var connectionName = cIdConnectionNameProvider.GetName();
            _pipelineManager = pipelineManagerFactory.Create(connectionName);
            _logger = LoggerFactory.GetLoggerFactory(connectionName).GetLogger<CIdConnection>();
            _heartbeatService = heartbeatServiceFactory.Create(_pipelineManager);
            _errorTranslator = errorTranslator;
            _buildConfiguration = buildConfiguration;
            _proxyListRepository = proxyListRepositoryProvider.Repository;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _asyncConnectionCancellationToken = _privateCancellationTokenFactory.Create();

            _pipelineManager.Connected += OnConnected;
            _pipelineManager.Disconnected += OnDisconnected;
            _pipelineManager.PipelineFailureMessageReceived += OnPipelineFailureMessageReceived;
        }

        #endregion

        #region Implementation of ICIdConnection

        public event Action Connected;

        public event Action<DisconnectReason> Disconnected;

        /// <summary>
        /// Takes a fresh proxy sequence and tries its first proxy; a later Connect or Disconnect
        /// cancels the fetch.
        /// </summary>
        public async void Connect()
        {
            try
            {
                RestartAsyncOperations();
                _endPointsEnumerator = (await _proxyListRepository.CreateBestProxySequenceForCidAsync(_asyncConnectionCancellationToken.PublicToken)).GetEnumerator();
                ConnectToNextProxy();
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// A link that is not open yet is dropped without reporting it.
        /// </summary>
        public void Disconnect(DisconnectReason disconnectReason)
        {
            RestartAsyncOperations();
            _logger.Info($"Disconnect from CId with reason {disconnectReason}, connected = {_isConnected}");
            _disconnectSilently = !_isConnected;
            _pipelineManager.Disconnect(disconnectReason);
        }

        #endregion

        #region Implementation of ICopyConnection

        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null)
        {
            return new SendRequestPromise(_pipelineManager.SendRequest(request), _errorTranslator, () => new CIdConnectionError(), cancellationToken);
        }

        #endregion

        #region Methods

        private void RestartAsyncOperations()
        {
            _asyncConnectionCancellationToken.TryCancel();
            _asyncConnectionCancellationToken = _privateCancellationTokenFactory.Create();
        }

        /// <summary>
        /// Dropping the link of the proxy before is silent; running out of proxies is reported as a
        /// drop.
        /// </summary>
        private void ConnectToNextProxy()
        {
            if (!_endPointsEnumerator.MoveNext())
            {
                _logger.Info($"{nameof(ConnectToNextProxy)}. End points exhausted");
                _pipelineManager.Disconnect(DisconnectReason.ConnectionError);
                return;
            }

            _disconnectSilently = true;
            _pipelineManager.Disconnect(DisconnectReason.ConnectionError);
            var endPoint = ConnectionEndPoint.FromProxy(_endPointsEnumerator.Current, _buildConfiguration.CIdWebSocketPort);
            _logger.Info($"{nameof(ConnectToNextProxy)}. Connecting to {endPoint}");
            _pipelineManager.Connect(new ConnectToEndPointMessage(endPoint));
        }

        private void OnConnected(ConnectionEndPoint connectionEndPoint)
        {
            _logger.Info($"Connected to {connectionEndPoint}");
            _isConnected = true;
            _heartbeatService.Start();
            Connected.Raise();
        }

        /// <summary>
        /// Before the link is open a failure means that the proxy did not work, so the next is
        /// tried; after, the link has dropped.
        /// </summary>
        private void OnPipelineFailureMessageReceived(PipelineFailureMessage message)
        {
            if (_isConnected)
            {
                _pipelineManager.Disconnect(DisconnectReason.ConnectionError);
            }
            else
            {
                ConnectToNextProxy();
            }
        }

        private void OnDisconnected(DisconnectReason disconnectReason)
        {
            _isConnected = false;
            _heartbeatService.Stop();
            if (!_disconnectSilently)
            {
                Disconnected.Raise(disconnectReason);
            }

            _disconnectSilently = false;
        }

        #endregion
    }
}
