using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// The asset classes of the current account; it is ready once they are known.
    /// </summary>
    public interface IAssetClassRepository : IReadyStatusProvider
    {
        /// <summary>
        /// Empty while not ready.
        /// </summary>
        IReadOnlyList<IAssetClass> AssetClasses { get; }
    }
}
