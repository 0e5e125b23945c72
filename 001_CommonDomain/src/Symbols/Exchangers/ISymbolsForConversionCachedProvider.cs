using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Finds the symbols that lead from one asset to another, in the order they are to be used.
    /// </summary>
    public interface ISymbolsForConversionCachedProvider : IReadyStatusProvider
    {
        IPromise<SymbolsForConversionResult> Get(IAsset from, IAsset to);
    }
}
