using System;
using System.Linq;
using Common.Connection;
using Common.Connection.Connection;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Connection.PipelineManagement;
using Common.Connection.Handlers.Inbound;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Linking;
using Common.Domain.Connection;
using Common.Domain.Server;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Server.Connection.CId;

namespace Mobile.Infrastructure.Server.Connections.Trading
{
    /// <summary>
    /// The link to the trading server, through the proxy hub at the build configuration's server
    /// port, authorized for one of the user's linked accounts with the token of the CId sign-in.
    /// The first linked account is taken once the identity server has listed them; switching
    /// opens a new link for the account picked. It is ready, and its account current, once the
    /// server has authorized the link. Used on the main thread.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IServerCommunicator), typeof(IServerConnectionStatusProvider), typeof(ITraderAccountSwitchService), typeof(ITradingAccountInfo))]
    public sealed class ServerConnection : ReadyStatusProviderBase, IServerCommunicator, IServerConnectionStatusProvider, ITraderAccountSwitchService, ITradingAccountInfo
    {
        #region Fields

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ILinkedAccountsRepository _linkedAccountsRepository;
        private readonly ILogger _logger;
        private readonly ICIdLoginPersistenceManager _loginPersistenceManager;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPipelineManager _pipelineManager;
        private readonly IProxyListsBuildConfiguration _proxyListsBuildConfiguration;
        private readonly IResponsePublisher _responsePublisher;
        private long? _traderLogin;

        #endregion

        #region Construction

        public ServerConnection(IServerProxyLatencyMeasurePipelineFactory pipelineFactory, IFactory<IFinalInboundHandler> finalInboundHandlerFactory,
            IResponsePublisher responsePublisher, IBuildConfiguration buildConfiguration, IProxyListsBuildConfiguration proxyListsBuildConfiguration,
            ICIdLoginPersistenceManager loginPersistenceManager, ILinkedAccountsRepository linkedAccountsRepository, IMainThreadDispatcher mainThreadDispatcher)
            : base(ThreadKind.Main)
        {
            var loggerFactory = LoggerFactory.GetLoggerFactory("Server");
            _logger = loggerFactory.GetLogger<ServerConnection>();
            _pipelineManager = new PipelineManager(pipelineFactory, finalInboundHandlerFactory.Create(), loggerFactory);
            _responsePublisher = responsePublisher;
            _buildConfiguration = buildConfiguration;
            _proxyListsBuildConfiguration = proxyListsBuildConfiguration;
            _loginPersistenceManager = loginPersistenceManager;
            _linkedAccountsRepository = linkedAccountsRepository;
            _mainThreadDispatcher = mainThreadDispatcher;

            _pipelineManager.Connected += OnConnected;
            _pipelineManager.Disconnected += OnDisconnected;
            _pipelineManager.PipelineFailureMessageReceived += OnPipelineFailureMessageReceived;
            _pipelineManager.PipelineMessageReceived += OnPipelineMessageReceived;
            _linkedAccountsRepository.AccountsChanged += OnAccountsChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null while no account is authorized.
        /// </summary>
        public ITradingAccountInfo CurrentTraderAccount { get; private set; }

        // As the registered ITradingAccountInfo, the connection is the current account, whichever
        // it is: the services made once read it as it is now.

        public bool IsFakeSpreadBetting => CurrentTraderAccount?.IsFakeSpreadBetting == true;

        public long TraderLogin => CurrentTraderAccount?.TraderLogin ?? 0;

        public long GroupId => CurrentTraderAccount?.GroupId ?? 0;

        #endregion

        #region Methods

        public IServerRequest SendRequest(object request)
        {
            return _pipelineManager.SendRequest(request);
        }

        public void RegisterCallback<TResponse>(Action<TResponse, string> callback)
        {
            _responsePublisher.RegisterCallback(callback);
        }

        /// <summary>
        /// Drops the link of the account before, even when it is the same account; on the main
        /// thread, whichever thread asks.
        /// </summary>
        public void SwitchTo(long traderLogin)
        {
            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                _traderLogin = traderLogin;
                _pipelineManager.Disconnect(DisconnectReason.UserAction);
                var proxy = _proxyListsBuildConfiguration.NewBPAConfiguration.Proxies.First();
                _pipelineManager.Connect(new ConnectToEndPointMessage(ConnectionEndPoint.FromProxy(proxy, _buildConfiguration.ServerWebSocketPort)));
            });
        }

        /// <summary>
        /// The user's first linked account, unless one is chosen among the accounts listed.
        /// </summary>
        private void OnAccountsChanged()
        {
            var accounts = _linkedAccountsRepository.Accounts;
            if (accounts.Count > 0 && accounts.All(account => account.TraderLogin != _traderLogin))
            {
                SwitchTo(accounts[0].TraderLogin);
            }
        }

        private void OnConnected(ConnectionEndPoint endPoint)
        {
            _logger.Info($"Connected to {endPoint}, authorizing {_traderLogin}");
            var request = new ProtoTraderAuthReq { AuthToken = _loginPersistenceManager.LastAuthentication?.AuthToken ?? string.Empty, TraderLogin = _traderLogin.Value };
            _pipelineManager.SendRequest(request).Complete += OnAuthorized;
        }

        private void OnAuthorized(OperationResultArgs answer)
        {
            if (!answer.TryGetResponse(out ProtoTraderAuthRes response))
            {
                _logger.Info($"The account {_traderLogin} was not authorized");
                return;
            }

            CurrentTraderAccount = new TraderAccount(response.Trader);
            IsReady = true;
        }

        private void OnPipelineMessageReceived(ReceivedResponseOrEventPipelineMessage message)
        {
            _responsePublisher.PublishResponse(message.ResponseOrEvent, message.CmdId);
        }

        private void OnPipelineFailureMessageReceived(PipelineFailureMessage message)
        {
            _pipelineManager.Disconnect(DisconnectReason.ConnectionError);
        }

        private void OnDisconnected(DisconnectReason disconnectReason)
        {
            CurrentTraderAccount = null;
            IsReady = false;
        }

        #endregion

        /// <summary>
        /// The account as the server authorized it.
        /// </summary>
        private sealed class TraderAccount : ITradingAccountInfo
        {
            public TraderAccount(ProtoTrader trader)
            {
                TraderLogin = trader.TraderLogin;
                GroupId = trader.GroupId;
                IsFakeSpreadBetting = trader.IsFakeSpreadBetting;
            }

            public bool IsFakeSpreadBetting { get; }

            public long TraderLogin { get; }

            public long GroupId { get; }
        }
    }
}
