/*
 * Contract for turning a CId protocol trader account message into its domain account.
 */
using Common.Domain.CId.Account;
using Core.Connection.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface ICIdTraderAccountTranslator
    {
        ICIdTraderAccount ToDomain(ProtoCHCtidTraderAccount account);
    }
}
