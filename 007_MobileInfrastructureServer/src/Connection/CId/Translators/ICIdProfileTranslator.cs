using Common.Domain.CId.Account;
using Core.Connection.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Turns the identity server's profile message into the domain profile.
    /// </summary>
    public interface ICIdProfileTranslator
    {
        CIdUserProfile ToDomain(ProtoCHCtidProfile profile);
    }
}
