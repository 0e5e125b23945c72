/*
 * Promise result for an asset lookup whose success is exactly whether the asset is non-null.
 */
using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories.Assets
{
    public class GetAssetResult : PromiseResult
    {
        public GetAssetResult(IAsset asset) : base(asset != null)
        {
            Asset = asset;
        }

        public IAsset Asset { get; }
    }
}
