using Common.Domain.Symbols.Exchangers;

namespace Common.Domain.Protection
{
    /// <summary>
    /// A stop loss or take profit of an open position.
    /// </summary>
    public interface IPositionProtection : IProtection
    {
        /// <summary>
        /// Converts the position's profit from its symbol's quote asset into the deposit asset.
        /// </summary>
        IAssetExchanger ProfitExchanger { get; }
    }
}
