/*
 * Turns a CId protocol trader account message into the domain account, carrying over only its
 * trader login; one shared instance is registered.
 */
using Common.Domain.CId.Account;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Singleton, typeof(ICIdTraderAccountTranslator))]
    public sealed class CIdTraderAccountTranslator : ICIdTraderAccountTranslator
    {
        public ICIdTraderAccount ToDomain(ProtoCHCtidTraderAccount account)
        {
            return new CIdTraderAccount(account.TraderLogin);
        }
    }
}
