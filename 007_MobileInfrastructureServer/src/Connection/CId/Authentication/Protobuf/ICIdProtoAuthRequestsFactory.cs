using Core.Connection.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    /// <summary>
    /// Builds the identity server's sign-in requests.
    /// </summary>
    public interface ICIdProtoAuthRequestsFactory
    {
        ProtoCHCtidTokenAuthReq CreateAuthenticateWithTokenRequest(string authToken, string reconnectToken);
    }
}
