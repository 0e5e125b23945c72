/*
 * Ready-aware asset store that checks whether it holds an asset and looks one up by name through a
 * cancellable promise.
 */
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories.Assets
{
    public interface IAssetRepository : IReadyStatusProvider
    {
        bool Contains(IAsset asset);

        IPromise<GetAssetResult> GetAssetByNameAsync(string assetName, CancellationToken cancellationToken);
    }
}
