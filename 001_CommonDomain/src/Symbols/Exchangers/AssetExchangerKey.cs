using Common.Domain.Account;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// The cache key of an exchanger: the two assets and the account, compared by value.
    /// </summary>
    public sealed record AssetExchangerKey(IAsset From, IAsset To, ITradingAccountInfo Trader);
}
