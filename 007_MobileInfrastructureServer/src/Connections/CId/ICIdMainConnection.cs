using Common.Domain.Connection;
using Core.Connection.Protobuf.CId.Messages;
using Mobile.Infrastructure.Server.Connection.CId;

namespace Mobile.Infrastructure.Server.Connections.CId
{
    /// <summary>
    /// The app's main link to the identity server: the link that a sign-in succeeded on.
    /// </summary>
    public interface ICIdMainConnection : ICIdMainConnectionStatusProvider, ICIdCommunicator
    {
        /// <summary>
        /// Takes over the link that the user has just signed in on, with the profile that the
        /// sign-in gave; a link taken before is closed.
        /// </summary>
        void SignIn(IWebViewSignInConnection connection, ProtoCHCtidProfile profile);
    }
}
