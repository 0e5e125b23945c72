using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Common.Connection;
using Common.Connection.Connection.Channel;
using Common.Connection.Handlers.Outbound.Handshake;
using Common.Connection.Protobuf;
using Common.Domain;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container;
using Core.Framework.Extension.Threading;
using Google.Protobuf;
using Mobile.Infrastructure.Connection.Copy;
using Mobile.Infrastructure.Server.Connection.CId;
using Xunit;
using static Mobile.Tests.Infrastructure.Connection.ConnectionTests;

namespace Mobile.Tests.Infrastructure.CopyConnection
{
    /// <summary>
    /// The copy connection as the "Copy" scope joins it, over the real CId link to a loopback server.
    /// </summary>
    public class CIdConnectionTests
    {
        private static readonly TimeSpan _timeout = TimeSpan.FromSeconds(10);
        private static readonly ProtoMessageMapper _mapper = new ProtoMessageMapper(new CIdProtoMessageTypesProvider());

        [Fact]
        public async Task ATokenSignInReachesTheServerAndCompletesWithItsProfileOnceTheTokensAreSaved()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var builder = new ContainerBuilder();
            builder.RegisterExports(typeof(AssemblyModule).Assembly);
            var device = new Mobile.Tests.Droid.Services.TestDevice();
            builder.RegisterInstance<Mobile.Infrastructure.PlatformSpecificSettings.IPlatformSpecificSettingsStorage>(device);
            builder.RegisterInstance(StandIn.Create<IBuildConfiguration>("CIdWebSocketPort", ((IPEndPoint) listener.LocalEndpoint).Port));
            builder.RegisterInstance(StandIn.Create<IProxyListsBuildConfiguration>("NewBPAConfiguration",
                new ProxyConfiguration(DateTime.UtcNow, new[] { new ProxyInfo("127.0.0.1", null, "Local", null, false, null) })));
            using var container = builder.Build();
            using var scope = container.BeginLifetimeScope(s => s.RegisterExports(typeof(AssemblyModule).Assembly, "Copy"));
            var manager = scope.Resolve<ICopyConnectionManager>();
            var persistence = scope.Resolve<ICIdLoginPersistenceManager>();
            var mainThread = container.Resolve<IMainThreadDispatcher>();
            var completed = new TaskCompletionSource<(CIdTokenAuthenticationResult, TokenAuthenticationArgs)>();

            await mainThread.ExecuteAsync(() => manager.LoginWithToken("auth", "reconnect")
                .OnCompleted(r => completed.TrySetResult((r, persistence.LastAuthentication))));
            using var client = await listener.AcceptTcpClientAsync().WaitAsync(_timeout);
            var stream = client.GetStream();
            await UProxyHubV1Handshake.AnswerAsync(stream, default).WaitAsync(_timeout);
            var message = ProtoMessage.Parser.ParseFrom(await LengthPrefixedFrames.ReadAsync(stream, default).WaitAsync(_timeout));
            var request = Assert.IsType<ProtoCHCtidTokenAuthReq>(_mapper.FromProtoMessage(message));
            Assert.Equal(("auth", "reconnect"), (request.AuthToken, request.ReconnectToken));
            var response = new ProtoCHCtidTokenAuthRes { Profile = new ProtoCHCtidProfile { Email = "user@example.org" } };
            LengthPrefixedFrames.Write(stream, _mapper.ToProtoMessage(response, message.ClientMsgId).ToByteArray());

            var (result, saved) = await completed.Task.WaitAsync(_timeout);
            Assert.Equal("user@example.org", result.Profile.Email);
            Assert.Equal(("auth", "reconnect", true), (saved.AuthToken, saved.ReconnectToken, saved.IsAutoLoginNeededOnNextStart));
            Assert.Equal(CIdMainConnectionState.Authenticated, manager.ConnectionState);
            // The next start of the app, a new process on the same device, signs in by itself.
            Assert.True(new Mobile.ViewModels.Services.AutoConnect.AutoConnectService(new CIdLoginPersistenceManager(device), null, null).CanAutoConnect);
            await mainThread.ExecuteAsync(manager.Disconnect);
            listener.Stop();
        }
    }
}
