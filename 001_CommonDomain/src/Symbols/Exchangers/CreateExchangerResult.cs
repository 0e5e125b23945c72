/*
 * Promise result for creating an asset exchanger, where success is passed in separately from
 * whether the exchanger is null.
 */
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers
{
    public class CreateExchangerResult : PromiseResult
    {
        public CreateExchangerResult(bool succeed, IAssetExchanger assetExchanger) : base(succeed)
        {
            AssetExchanger = assetExchanger;
        }

        public IAssetExchanger AssetExchanger { get; }
    }
}
