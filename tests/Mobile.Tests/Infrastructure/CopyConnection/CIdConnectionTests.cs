/*
 * Signs in the copy connection with tokens against a loopback server through the container's Copy
 * scope. It then checks the request, the returned profile, the saved tokens and the resulting
 * state. The device fake is registered as settings storage, so the tokens land in its in-memory
 * preferences. A fresh persistence manager over the same device then allows automatic sign-in.
 */
using System;
using System.Threading.Tasks;
using Common.Connection;
using Common.Connection.Protobuf;
using Common.Domain;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container;
using Core.Framework.Extension.Threading;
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
            var (listener, port) = Listen();
            var device = new Mobile.Tests.Droid.Services.TestDevice();
            using var container = Connection.ConnectionTests.Container(b =>
            {
                b.RegisterInstance<Mobile.Infrastructure.PlatformSpecificSettings.IPlatformSpecificSettingsStorage>(device);
                b.RegisterInstance(StandIn.Create<IBuildConfiguration>("CIdWebSocketPort", port));
                b.RegisterInstance(StandIn.Create<IProxyListsBuildConfiguration>("NewBPAConfiguration",
                    new ProxyConfiguration(DateTime.UtcNow, new[] { new ProxyInfo("127.0.0.1", null, "Local", null, false, null) })));
            });
            // The child scope adds exports registered under Copy on top of the shared container's
            // services.
            using var scope = container.BeginLifetimeScope(s => s.RegisterExports(typeof(AssemblyModule).Assembly, "Copy"));
            var manager = scope.Resolve<ICopyConnectionManager>();
            var persistence = scope.Resolve<ICIdLoginPersistenceManager>();
            var mainThread = container.Resolve<IMainThreadDispatcher>();
            var completed = new TaskCompletionSource<(CIdTokenAuthenticationResult, TokenAuthenticationArgs)>();

            // LastAuthentication is captured inside the completion callback, so the asserts prove
            // the tokens were saved by the time the sign-in completed, not later.
            await mainThread.ExecuteAsync(() => manager.LoginWithToken("auth", "reconnect")
                .OnCompleted(r => completed.TrySetResult((r, persistence.LastAuthentication))));
            var (stream, message) = await Accept(listener);
            var request = Assert.IsType<ProtoCHCtidTokenAuthReq>(_mapper.FromProtoMessage(message));
            // Both tokens must reach the server unchanged.
            Assert.Equal(("auth", "reconnect"), (request.AuthToken, request.ReconnectToken));
            // Echoing the client message id lets the client match this reply.
            Write(stream, new ProtoCHCtidTokenAuthRes { Profile = new ProtoCHCtidProfile { Email = "user@example.org" } }, message.ClientMsgId);

            var (result, saved) = await completed.Task.WaitAsync(_timeout);
            Assert.Equal("user@example.org", result.Profile.Email);
            Assert.Equal(("auth", "reconnect", true), (saved.AuthToken, saved.ReconnectToken, saved.IsAutoLoginNeededOnNextStart));
            Assert.Equal(CIdMainConnectionState.Authenticated, manager.ConnectionState);
            // The next start of the app, a new process on the same device, signs in by itself.
            Assert.True(new Mobile.ViewModels.Services.AutoConnect.AutoConnectService(new CIdLoginPersistenceManager(device), null, null, null, null, null).CanAutoConnect);
            // Disconnecting on the main thread before the listener stops ends the link from the
            // client side first.
            await mainThread.ExecuteAsync(manager.Disconnect);
            listener.Stop();
        }
    }
}
