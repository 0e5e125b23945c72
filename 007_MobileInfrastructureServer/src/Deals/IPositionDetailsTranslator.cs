using Core.Connection.Protobuf.Server.Common;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Deals
{
    /// <summary>
    /// Translates the server's position details response.
    /// </summary>
    public interface IPositionDetailsTranslator<TPositionDetails> : IAsyncTranslator<ProtoPositionDetailsRes, TPositionDetails>
    {
    }
}
