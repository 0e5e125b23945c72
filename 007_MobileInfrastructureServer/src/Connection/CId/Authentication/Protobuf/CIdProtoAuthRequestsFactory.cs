using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    [Export(typeof(ICIdProtoAuthRequestsFactory))]
    public sealed class CIdProtoAuthRequestsFactory : ICIdProtoAuthRequestsFactory
    {
        /// <summary>
        /// Protobuf strings do not take null, so a missing token is sent as an empty one.
        /// </summary>
        public ProtoCHCtidTokenAuthReq CreateAuthenticateWithTokenRequest(string authToken, string reconnectToken)
        {
            return new ProtoCHCtidTokenAuthReq
            {
                AuthToken = authToken ?? string.Empty,
                ReconnectToken = reconnectToken ?? string.Empty
            };
        }
    }
}
