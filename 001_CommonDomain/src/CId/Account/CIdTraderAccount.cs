/*
 * Immutable holder of a trader login number, set once in the constructor.
 */
namespace Common.Domain.CId.Account
{
    public sealed class CIdTraderAccount : ICIdTraderAccount
    {
        public CIdTraderAccount(long traderLogin)
        {
            TraderLogin = traderLogin;
        }

        public long TraderLogin { get; }
    }
}
