using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Assets.DepositAsset
{
    /// <summary>
    /// Gives the asset the current account's deposit is held in.
    /// </summary>
    public interface IDepositAssetProvider : IReadyStatusProvider
    {
        /// <summary>
        /// Read only while ready.
        /// </summary>
        IAsset DepositAsset { get; }
    }
}
