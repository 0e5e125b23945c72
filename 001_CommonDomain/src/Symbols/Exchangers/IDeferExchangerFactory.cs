using Common.Domain.Account;

namespace Common.Domain.Symbols.Exchangers
{
    public interface IDeferExchangerFactory
    {
        /// <summary>
        /// The caller owns the exchanger and disposes it.
        /// </summary>
        IDeferExchanger Create(IAsset from, IAsset to, ITradingAccountInfo trader);
    }
}
