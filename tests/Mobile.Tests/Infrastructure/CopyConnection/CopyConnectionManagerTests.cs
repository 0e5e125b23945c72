/*
 * Builds the app container from its exported types, then a lifetime scope that re-registers the
 * copy exports with a single TestCIdConnection serving as both the copy link and the identity
 * link. Each test drives the resolved manager by raising that link's events by hand. Every test
 * builds its own container, so the connect count, the request list and the lost count always start
 * at zero. LogIn walks a whole sign-in in order: ask for a token login, report the link open, then
 * answer the last request the manager sent.
 */
using Common.Domain;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Copy;
using Common.Domain.Connection.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container;
using Mobile.Infrastructure.Connection.Copy;
using Mobile.Infrastructure.Server.Connection.CId;
using Xunit;

namespace Mobile.Tests.Infrastructure.CopyConnection
{
    /// <summary>
    /// The copy connection as the container joins it, over a test link to the identity server.
    /// </summary>
    public sealed class CopyConnectionManagerTests : System.IDisposable
    {
        private readonly TestCIdConnection _connection = new TestCIdConnection();
        private readonly IResolver _container;
        private readonly IResolver _scope;
        private readonly ICopyConnectionManager _manager;
        private readonly ICIdLoginPersistenceManager _persistence;
        /// <summary>
        /// Counts ConnectionLost raises. The handler is attached once in the constructor.
        /// </summary>
        private int _connectionLost;

        public CopyConnectionManagerTests()
        {
            var builder = new ContainerBuilder();
            builder.RegisterExports(typeof(AssemblyModule).Assembly);
            // Registered on the root builder, so any scanned export that needs platform settings
            // storage gets the test device.
            builder.RegisterInstance<Mobile.Infrastructure.PlatformSpecificSettings.IPlatformSpecificSettingsStorage>(new Mobile.Tests.Droid.Services.TestDevice());
            _container = builder.Build();
            // Registered after the scan, so the test link takes the place of the exported one.
            _scope = _container.BeginLifetimeScope(s =>
            {
                s.RegisterExports(typeof(AssemblyModule).Assembly, "Copy");
                s.RegisterInstance<ICopyConnection>(_connection);
                s.RegisterInstance<ICIdConnection>(_connection);
            });
            // Resolved from the scope, not the root, so the manager and the persistence manager
            // are wired to the test link.
            _manager = _scope.Resolve<ICopyConnectionManager>();
            _persistence = _scope.Resolve<ICIdLoginPersistenceManager>();
            _manager.ConnectionLost += () => _connectionLost++;
        }

        public void Dispose()
        {
            _scope.Dispose();
            _container.Dispose();
        }

        /// <summary>
        /// Completes synchronously. The login promise is subscribed before the link reports
        /// connected, and the manager's request is answered at once, so result is set before the
        /// method returns. Requests[^1] is the latest request; if the manager sent none after
        /// connecting, indexing the empty list throws.
        /// </summary>
        private CIdTokenAuthenticationResult LogIn(PromiseResultWithResponse answer)
        {
            CIdTokenAuthenticationResult result = null;
            _manager.LoginWithToken("auth", "reconnect").OnCompleted(r => result = r);
            _connection.RaiseConnected();
            _connection.Requests[^1].Answer.RaiseCompleted(answer);
            return result;
        }

        /// <summary>
        /// A successful answer: a token-auth response whose profile carries only the email, with no
        /// error.
        /// </summary>
        private static PromiseResultWithResponse Profile(string email) =>
            new PromiseResultWithResponse(new ProtoCHCtidTokenAuthRes { Profile = new ProtoCHCtidProfile { Email = email } }, null);

        [Fact]
        public void ARejectedSignInCompletesWithTheErrorAndALaterOneConnectsAgain()
        {
            var error = new Error("rejected");

            // A null response paired with an error is how a rejected login is delivered.
            var result = LogIn(new PromiseResultWithResponse(null, error));

            Assert.False(result.Succeed);
            Assert.Same(error, result.Error);
            Assert.Equal(CIdMainConnectionState.Disconnected, _manager.ConnectionState);
            // A rejected login leaves nothing stored.
            Assert.Null(_persistence.LastAuthentication);
            _manager.LoginWithToken("auth", "reconnect");
            // Two connects, one from LogIn and one from this call, show the rejection left the
            // manager able to start again.
            Assert.Equal(2, _connection.ConnectCalls);
        }

        [Fact]
        public void ALinkThatFailsToOpenIsReportedLostAndNoLongerWatched()
        {
            _manager.LoginWithToken("auth", "reconnect");
            Assert.Equal(CIdMainConnectionState.Unauthenticated, _manager.ConnectionState);

            // The link drops before it ever opened, so the later Connected must be ignored. The
            // empty request list shows no auth request went out.
            _connection.RaiseDisconnected(DisconnectReason.ConnectionLost);
            _connection.RaiseConnected();

            Assert.Equal(CIdMainConnectionState.Disconnected, _manager.ConnectionState);
            Assert.Equal(1, _connectionLost);
            Assert.Empty(_connection.Requests);
        }

        [Fact]
        public void ADisconnectClosesTheLinkWithoutReportingItLostButADropIsReported()
        {
            var result = LogIn(Profile("user@example.org"));
            Assert.Equal("user@example.org", result.Profile.Email);

            // Disconnect asks the link to close with UserAction. The test then echoes that drop
            // back, and the manager must not count it as lost.
            _manager.Disconnect();
            _connection.RaiseDisconnected(DisconnectReason.UserAction);

            Assert.Equal(new[] { DisconnectReason.UserAction }, _connection.Disconnects);
            Assert.Equal(CIdMainConnectionState.Disconnected, _manager.ConnectionState);
            Assert.Equal(0, _connectionLost);

            // A second sign-in on the same manager, followed by a real drop, is counted exactly
            // once.
            LogIn(Profile("user@example.org"));
            _connection.RaiseDisconnected(DisconnectReason.ConnectionLost);
            Assert.Equal(CIdMainConnectionState.Disconnected, _manager.ConnectionState);
            Assert.Equal(1, _connectionLost);
        }
    }
}
