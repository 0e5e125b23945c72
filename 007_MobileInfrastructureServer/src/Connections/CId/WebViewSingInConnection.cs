/*
 * Keeps a CId connection over a ranked sequence of proxies, trying each in turn until one passes a
 * diagnostic check. Connect fetches the sequence and ConnectToNextProxy opens a pipeline to the
 * next entry; the pipeline manager's events drive the rest. OnConnected starts heartbeats and runs
 * the proxy check: success marks the instance ready and raises ConnectedAndReceivedSessionId,
 * while a failed check, or a pipeline failure before readiness, moves on to the next proxy. Every
 * public method except Dispose asserts the main thread, and one cancellation token, replaced on
 * every restart, ties pending async work to the current attempt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Common.Connection;
using Common.Connection.Connection;
using Common.Connection.Connection.CId.Translators;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Connection.PipelineManagement;
using Common.Connection.Promises;
using Common.Connection.Connection.Services;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Server;
using Core.Container.Attributes;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Cancellation;
using Core.Container;
using Mobile.Infrastructure.Server.Connections.BestProxy;
using Mobile.Infrastructure.Server.Connections.BestProxy.Quality;

namespace Mobile.Infrastructure.Server.Connections.CId
{
	[Export(InstanceKind.MultiInstance, typeof(IWebViewSignInConnection))]
	public class WebViewSingInConnection : ReadyStatusProviderBase, IWebViewSignInConnection
	{
		private static readonly ILogger _newBpaLogger = LoggerFactory.GetClassLogger("NewBpa" + ".CIdConnection");

		private readonly IBuildConfiguration _buildConfiguration;
		private readonly Lazy<IConnectionAllowanceService> _connectionAllowanceService;
		private readonly ICIdErrorTranslator _errorTranslator;
		private readonly IHeartbeatService _heartbeatService;
		private readonly ILogger _logger;
		private readonly IPipelineManager _pipelineManager;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private readonly IProxyQualityService _proxyQualityService;
		private readonly IProxyDiagnosticService _proxyDiagnosticService;
		private readonly IProxyListRepository _proxyListRepository;
		private readonly IResponsePublisher _responsePublisher;

		/// <summary>
		/// RestartAsyncOperations cancels this token and then replaces it, so anything started with
		/// an earlier token sees cancellation once a connect, a disconnect or a failure begins a
		/// new round.
		/// </summary>
		private IPrivateCancellationToken _asyncConnectionCancellationToken;
		/// <summary>
		/// Set just before ConnectToNextProxy drops the current pipeline, so that OnDisconnected
		/// does not raise Disconnected for that switch; OnDisconnected clears it after each call.
		/// </summary>
		private bool _disconnectSilently;
		/// <summary>
		/// Null until Connect has fetched the proxy sequence; ConnectToNextProxy advances it, and
		/// OnProxyStatusFailed reads its Current entry.
		/// </summary>
		private IEnumerator<IProxyInfo> _endPointsEnumerator;

		public WebViewSingInConnection(IPipelineManagerFactory<ICIdPipelineFactory, IPipelineManager> pipelineManagerFactory,
			IFactory<IPipelineManager, IHeartbeatService> heartbeatServiceFactory,
			IResponsePublisher responsePublisher,
			ICIdConnectionNameProvider cIdConnectionNameProvider,
			ICIdErrorTranslator errorTranslator,
			IProxyDiagnosticService proxyDiagnosticService,
			Lazy<IConnectionAllowanceService> connectionAllowanceService,
			IBuildConfiguration buildConfiguration,
			IProxyListRepositoryProvider proxyListRepositoryProvider,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IProxyQualityService proxyQualityService)
			: base(ThreadKind.Main)
		{
			ThreadAssert.IsMain();

			_responsePublisher = responsePublisher;
			_errorTranslator = errorTranslator;

			string connectionName = cIdConnectionNameProvider.GetName();
			_pipelineManager = pipelineManagerFactory.Create(connectionName);
			_logger = LoggerFactory.GetLoggerFactory(connectionName).GetLogger<CIdConnection>();
			_proxyDiagnosticService = proxyDiagnosticService;
			_connectionAllowanceService = connectionAllowanceService;
			_buildConfiguration = buildConfiguration;
			_proxyListRepository = proxyListRepositoryProvider.Repository;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
			_proxyQualityService = proxyQualityService;
			_asyncConnectionCancellationToken = _privateCancellationTokenFactory.Create();

			_pipelineManager.Connected += OnConnected;
			_pipelineManager.Disconnected += OnDisconnected;
			_pipelineManager.PipelineFailureMessageReceived += OnPipelineFailureMessageReceived;
			_pipelineManager.PipelineMessageReceived += OnPipelineMessageReceived;

			// The heartbeat service is bound to this pipeline manager; it is started in
			// OnConnected and stopped in OnDisconnected.
			_heartbeatService = heartbeatServiceFactory.Create(_pipelineManager);
		}

		public async void Connect()
		{
			ThreadAssert.IsMain();

			try
			{
				// Cancelling first means that an earlier Connect still awaiting its proxy sequence
				// ends with OperationCanceledException, which the catch below swallows.
				RestartAsyncOperations();

				_endPointsEnumerator = (await _proxyListRepository.CreateBestProxySequenceForCidAsync(_asyncConnectionCancellationToken.PublicToken)).GetEnumerator();

                ConnectToNextProxy();
			}
			catch (OperationCanceledException)
			{
			}
		}
		
		public IDisposable RegisterCallback<TResponse>(Action<TResponse, string> callback)
		{
			ThreadAssert.IsMain();

			_responsePublisher.RegisterCallback(callback);

			// Disposing the returned object unregisters this same callback, so a caller can tie
			// the subscription's lifetime to a using block.
			return new RelayDisposable(() => UnregisterCallback(callback));
		}

		public void UnregisterCallback<TResponse>(Action<TResponse, string> callback)
		{
			ThreadAssert.IsMain();

			_responsePublisher.UnregisterCallback(callback);
		}

		public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null)
		{
			ThreadAssert.IsMain();

			// The request is sent at once; the promise wraps it with the error translator and a
			// factory that produces CIdConnectionError instances.
			return new SendRequestPromise(SendRequest(request), _errorTranslator, () => new CIdConnectionError(), cancellationToken);
		}

		public event Action<string> ConnectedAndReceivedSessionId;

		public void Disconnect(DisconnectReason disconnectReason = DisconnectReason.UserAction)
		{
			ThreadAssert.IsMain();

			RestartAsyncOperations();

			_logger.Info($"Disconnect from CId with reason {disconnectReason}, IsReady = {IsReady}");

			// Until the proxy check has confirmed the connection, only the pending async work is
			// cancelled; the pipeline is not told to disconnect.
			if (!IsReady)
			{
				return;
			}

			_pipelineManager.Disconnect(disconnectReason);
		}
		

		public IServerRequest SendRequest(object request)
		{
			ThreadAssert.IsMain();

			return _pipelineManager.SendRequest(request);
		}

		public event Action<DisconnectReason> Disconnected;

		private void RestartAsyncOperations()
		{
			// The old token is cancelled before the new one is created, so later work in this
			// round starts with a live token.
			_asyncConnectionCancellationToken.TryCancel();
			_asyncConnectionCancellationToken = _privateCancellationTokenFactory.Create();
		}

		private ConnectionEndPoint CreateConnectionEndPoint(IProxyInfo proxyInfo)
		{
			return ConnectionEndPoint.FromProxy(proxyInfo, _buildConfiguration.CIdWebSocketPort);
		}

		private void OnPipelineMessageReceived(ReceivedResponseOrEventPipelineMessage obj)
		{
			_responsePublisher.PublishResponse(obj.ResponseOrEvent, obj.CmdId);
		}

		private void OnPipelineFailureMessageReceived(PipelineFailureMessage obj)
		{
			RestartAsyncOperations();

			// Before readiness, a failure counts against the current attempt and moves on to the
			// next proxy; once ready, the pipeline is dropped with ConnectionError.
			if (!IsReady)
			{
				ConnectToNextProxy();
			}
			else
			{
				_pipelineManager.Disconnect(DisconnectReason.ConnectionError);
			}
		}

		private void OnDisconnected(DisconnectReason disconnectReason)
		{
			RestartAsyncOperations();

			IsReady = false;

			_heartbeatService.Stop();

			// Suppressed when ConnectToNextProxy triggered the disconnect itself while switching
			// proxies.
			if (!_disconnectSilently)
			{
				Disconnected.Raise(disconnectReason);
			}

			_disconnectSilently = false;
		}

		private void OnConnected(ConnectionEndPoint connectionEndPoint)
		{
			_logger.Info("Connected");
			_logger.Info("Start to check proxy connectivity to CId");

			_heartbeatService.Start();

			// The check runs with the current round's token, so a later restart cancels it; its
			// outcome decides between readiness and the next proxy.
			_proxyDiagnosticService.CheckProxyStatusAsync(this, _asyncConnectionCancellationToken.SystemThreadingToken)
				.OnSuccess(OnProxyStatusConfirmed)
				.OnFailure(OnProxyStatusFailed);
		}

		private void OnProxyStatusFailed(PromiseResult obj)
		{
			_logger.Info("Failed to confirm proxy to CId connectivity");

			// Current is the proxy this attempt connected through; a null entry is skipped without
			// recording an error.
			var currentProxy = _endPointsEnumerator.NotNull().Current;
			if (currentProxy != null)
			{
				_proxyQualityService.AddError(currentProxy);
			}

			ConnectToNextProxy();
		}

		private void OnProxyStatusConfirmed(ValuePromiseResult<string> valuePromiseResult)
		{
			_logger.Info("Proxy connectivity is fine, marking connection as Ready");

			IsReady = true;

			// The value returned by the proxy check is passed on as the session id.
			ConnectedAndReceivedSessionId.Raise(valuePromiseResult.Value);
		}

		private void ConnectToNextProxy()
		{
			// Example: with three proxies and connection allowed, the first call connects to the
			// first proxy and each failed attempt advances once. The fourth call finds MoveNext
			// false and falls to the else branch.
			if (_connectionAllowanceService.Value.IsConnectionAllowed && _endPointsEnumerator.MoveNext())
			{
				// The flag must be set before Disconnect, so that the switch to a new proxy is not
				// reported through Disconnected.
				_disconnectSilently = true;
				_pipelineManager.Disconnect(DisconnectReason.ConnectionError);

				var endPoint = CreateConnectionEndPoint(_endPointsEnumerator.Current);
				_logger.Info($"{nameof(ConnectToNextProxy)}. Connecting to {endPoint}");
				_newBpaLogger.Info($"{nameof(ConnectToNextProxy)}. Connecting to {endPoint}");
				_pipelineManager.Connect(new ConnectToEndPointMessage(endPoint));
			}
			else
			{
				_logger.Info($"{nameof(ConnectToNextProxy)}. Connection is not allowed. "
					+ $"IsConnectionAllowed: {_connectionAllowanceService.Value.IsConnectionAllowed}, End points exhausted: {!_endPointsEnumerator.MoveNext()}");
				_newBpaLogger.Info(DisconnectReason.ConnectionError.ToString());

				// When the proxies are exhausted or connection is not allowed, the pipeline is
				// dropped with ConnectionError.
				_pipelineManager.Disconnect(DisconnectReason.ConnectionError);
			}
		}

		public void Dispose()
		{
			// Unsubscribes the four handlers, disposes the proxy enumerator if there is one, and
			// cancels pending async work.
			_pipelineManager.Connected -= OnConnected;
			_pipelineManager.Disconnected -= OnDisconnected;
			_pipelineManager.PipelineFailureMessageReceived -= OnPipelineFailureMessageReceived;
			_pipelineManager.PipelineMessageReceived -= OnPipelineMessageReceived;

			_endPointsEnumerator?.Dispose();

			_asyncConnectionCancellationToken.TryCancel();
		}
	}
}
