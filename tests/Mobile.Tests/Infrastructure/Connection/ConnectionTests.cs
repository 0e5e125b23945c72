/*
 * Shared helpers and tests for the connection layer over real loopback sockets. Listen opens a
 * server on a free port, Accept answers a client's handshake and parses its first length-prefixed
 * frame, and Write sends a mapped reply that echoes the request's client message id. Container
 * builds the app's container from its exports plus test registrations, and StandIn fakes an
 * interface by answering one member. The CId copy-connection tests reuse these helpers through a
 * static import, so changes here affect them too.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Common.Connection;
using Common.Connection.Connection;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.Outbound.Handshake;
using Common.Connection.Http;
using Common.Connection.Protobuf;
using Common.Domain;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Linking;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;
using Google.Protobuf;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connection.CId.Linking.Actions;
using Mobile.Infrastructure.Server.Connections;
using Mobile.Infrastructure.Server.Connections.BestProxy;
using Mobile.Infrastructure.Server.Connections.BestProxy.Json;
using Mobile.Infrastructure.Server.Connections.BestProxy.Measure;
using Mobile.Infrastructure.Server.Connections.BestProxy.Quality;
using Mobile.Infrastructure.Server.Connections.CId;
using Mobile.Infrastructure.Server.Translators;
using Mobile.Tests.Container;
using Xunit;

namespace Mobile.Tests.Infrastructure.Connection
{
    public class ConnectionTests
    {
        /// <summary>
        /// Upper bound on every socket wait, so a missing reply fails the test instead of hanging
        /// it.
        /// </summary>
        private static readonly TimeSpan _timeout = TimeSpan.FromSeconds(10);
        private static readonly ProtoMessageMapper _cIdMapper = new ProtoMessageMapper(new CIdProtoMessageTypesProvider());

        // A server or device service: answers the member it is given, defaults for the rest.
        public class StandIn : ExportsResolveTests.EmptyStandIn
        {
            /// <summary>
            /// The member name suffix to answer, and the value returned for it.
            /// </summary>
            private (string Member, object Value) _answer;

            public static T Create<T>(string member, object value)
            {
                var standIn = Create<T, StandIn>();
                ((StandIn) (object) standIn)._answer = (member, value);
                return standIn;
            }

            /// <summary>
            /// Matching by suffix lets a property answer through its getter, whose method name is
            /// get_ followed by the property name. Every other member falls back to the base
            /// defaults.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name.EndsWith(_answer.Member) ? _answer.Value : base.Invoke(targetMethod, args);
        }

        internal static IResolver Container(Action<ContainerBuilder> register = null)
        {
            var builder = new ContainerBuilder();
            builder.RegisterExports(typeof(AssemblyModule).Assembly);
            // Test instances are registered after the exports, on the same builder.
            register?.Invoke(builder);
            return builder.Build();
        }

        internal static (TcpListener, int) Listen()
        {
            // Port 0 lets the operating system pick a free port, which is read back from the bound
            // endpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return (listener, ((IPEndPoint) listener.LocalEndpoint).Port);
        }

        // Accepts a link, answers its handshake and reads its first message.
        internal static async Task<(NetworkStream, ProtoMessage)> Accept(TcpListener listener)
        {
            var stream = (await listener.AcceptTcpClientAsync().WaitAsync(_timeout)).GetStream();
            await UProxyHubV1Handshake.AnswerAsync(stream, default).WaitAsync(_timeout);
            // Only the first frame is read, and later frames stay on the returned stream.
            return (stream, ProtoMessage.Parser.ParseFrom(await LengthPrefixedFrames.ReadAsync(stream, default).WaitAsync(_timeout)));
        }

        /// <summary>
        /// Pass the request's ClientMsgId so the client matches the reply to its request. The CId
        /// mapper is the default.
        /// </summary>
        internal static void Write(NetworkStream stream, IMessage message, string clientMessageId, IProtoMessageMapper mapper = null) =>
            LengthPrefixedFrames.Write(stream, (mapper ?? _cIdMapper).ToProtoMessage(message, clientMessageId).ToByteArray());

        private static ProtoCHCtidTraderAccountListRes Accounts(long login) =>
            new ProtoCHCtidTraderAccountListRes { CtidTraderAccount = { new ProtoCHCtidTraderAccount { TraderLogin = login } } };

        [Fact]
        public void LinkedAccountListIsTranslated()
        {
            CIdGetLinkedAccountsResult result = null;
            var response = new Promise<PromiseResultWithResponse>(new PromiseResultWithResponse(Accounts(42), null));
            var server = StandIn.Create<ICIdCommunicator>("SendRequestAsPromise", response);

            // The promise is already resolved, so the test expects OnCompleted to call back at
            // once. The assertion does not wait.
            new CIdGetLinkedAccountListPromise(true, server, new CIdTraderAccountTranslator(), PublicCancellationToken.None).OnCompleted(r => result = r);

            Assert.Equal(42, Assert.Single(result.Accounts).TraderLogin);
        }

        [Fact]
        public async Task UProxyCIdV1PipelineMakesARoundTrip()
        {
            var (listener, port) = Listen();
            using var container = Container();
            var finalHandler = container.Resolve<IFinalInboundHandler>();
            var pipeline = container.Resolve<IUProxyCIdV1PipelineFactory>().Create(finalHandler, LoggerFactory.GetLoggerFactory("Test"));
            var received = new TaskCompletionSource<ReceivedResponseOrEventPipelineMessage>();
            finalHandler.On<ReceivedResponseOrEventPipelineMessage>().Received += m => received.TrySetResult(m);
            // The request is sent only after the connect is reported, so the server's Accept sees
            // the handshake before the request frame.
            finalHandler.On<ConnectedMessage>().Received += _ => pipeline.SendOutboundStream(new SendRequestMessage(new ProtoCHCtidTraderAccountListReq(), "7"));

            pipeline.SendOutboundStream(new ConnectToEndPointMessage(new ConnectionEndPoint("127.0.0.1", port)));
            var (stream, request) = await Accept(listener);
            Assert.IsType<ProtoCHCtidTraderAccountListReq>(_cIdMapper.FromProtoMessage(request));
            Write(stream, Accounts(5), request.ClientMsgId);

            var response = await received.Task.WaitAsync(_timeout);
            // The server echoes the request's client id, so the pipeline reports the reply under
            // the id 7 it was sent with.
            Assert.Equal(("7", Accounts(5)), (response.CmdId, response.ResponseOrEvent));
        }

        private static IProxyLatencyMeasureConnection Latency(IResolver container, int port) =>
            container.BeginLifetimeScope().Resolve<IFactory<ConnectionEndPoint, IProxyLatencyMeasureConnection>>().Create(new ConnectionEndPoint("127.0.0.1", port));

        [Fact]
        public async Task ProxyLatencyIsThePingRoundTripAndConnectTimesOutOnSilence()
        {
            var (listener, port) = Listen();
            using var container = Container();
            using var connection = Latency(container, port);
            var (silentListener, silentPort) = Listen();
            using var silentConnection = Latency(container, silentPort);
            var server = Task.Run(async () =>
            {
                var (stream, _) = await Accept(listener);
                // A sleep, not Task.Delay: the timers' coarse clock may end a delay a little before
                // the stopwatch has seen 100 ms.
                System.Threading.Thread.Sleep(100);
                // The ping reply uses the server message mapper, not the CId one. The client's
                // measurement ends when this reply arrives.
                Write(stream, new ProtoProxyPingRes(), null, new ProtoMessageMapper(new ProtoMessageTypesProvider(new ServerMessagesMapModule())));
            });

            await Task.Run(connection.Connect);
            // The 100 ms sleep is the least possible round trip, and anything up to the ten-second
            // bound passes.
            Assert.InRange(await Task.Run(connection.MeasureLatency), TimeSpan.FromMilliseconds(100), _timeout);
            await server;
            // The silent listener never accepts or answers the handshake, so Connect must give up
            // with a timeout.
            await Task.Run(() => Assert.Throws<TimeoutException>(silentConnection.Connect));
            silentListener.Stop();
        }

        [Fact]
        public async Task OldProxyListIsDownloadedAndParsed()
        {
            var (free, port) = Listen();
            // The TCP listener only reserves a free port. It is stopped so the HTTP listener can
            // bind the same port.
            free.Stop();
            using var http = new HttpListener { Prefixes = { $"http://127.0.0.1:{port}/" } };
            http.Start();
            var downloader = new OldProxyListDownloader(new HttpGetRequestService(), new ProxyCloudConfigurationParser(), new TaskSchedulersProvider());

            var download = downloader.GetProxyListAsync($"http://127.0.0.1:{port}/proxies", PublicCancellationToken.None);
            var context = await http.GetContextAsync().WaitAsync(_timeout);
            // One proxy entry with a single environment. The asserts below check each parsed
            // field.
            context.Response.OutputStream.Write(
                "{\"timestamp\":\"2024-01-02T03:04:05Z\",\"proxies\":[{\"name\":\"A\",\"isDefault\":true,\"environments\":[{\"id\":\"demo\"}]}]}"u8);
            context.Response.Close();
            var list = await download.WaitAsync(_timeout);

            var proxy = Assert.Single(list.Proxies);
            Assert.Equal(("A", true, "demo", 2024), (proxy.Name, proxy.IsDefault, proxy.Environments[0].Id, list.Timestamp.Year));
        }

        [Fact]
        public async Task WebViewSignInTriesProxiesInOrderAndGetsReadyWithSessionId()
        {
            var (listener, port) = Listen();
            // Both proxies point at the same loopback host, so the listener sees one connection
            // per proxy tried, in list order.
            var proxies = new[] { "First", "Second" }.Select(n => new ProxyInfo("127.0.0.1", null, n, null, false, null)).ToArray();
            using var container = Container(b =>
            {
                // The port answer sends every CId link to the test listener.
                b.RegisterInstance(StandIn.Create<IBuildConfiguration>("CIdWebSocketPort", port));
                b.RegisterInstance(StandIn.Create<IProxyListsBuildConfiguration>("NewBPAConfiguration", new ProxyConfiguration(DateTime.UtcNow, proxies)));
                b.RegisterInstance(StandIn.Create<IConnectionAllowanceService>("IsConnectionAllowed", true));
            });
            using var connection = container.Resolve<IWebViewSignInConnection>();
            var sessionId = new TaskCompletionSource<string>();
            connection.ConnectedAndReceivedSessionId += id => sessionId.TrySetResult(id);

            await container.Resolve<IMainThreadDispatcher>().ExecuteAsync(connection.Connect);
            var (first, firstRequest) = await Accept(listener);
            // An error reply from the first proxy makes the connection move on to the second,
            // which the next Accept receives.
            Write(first, new ProtoErrorRes { Description = "No session" }, firstRequest.ClientMsgId);
            var (second, secondRequest) = await Accept(listener);
            Write(second, new ProtoCHGetSessionIdRes { SessionId = "session-1" }, secondRequest.ClientMsgId);

            Assert.Equal("session-1", await sessionId.Task.WaitAsync(_timeout));
            Assert.True(connection.IsReady);
            // The first proxy's failure is recorded as one error, and the second has none.
            Assert.Equal(new[] { 1, 0 }, proxies.Select(container.Resolve<IProxyQualityService>().GetErrorCount));
        }
    }
}
