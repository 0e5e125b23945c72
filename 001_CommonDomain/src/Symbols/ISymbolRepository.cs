using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols
{
    public interface ISymbolRepository : IReadyStatusProvider
    {
        IPromise<GetSymbolModelResult> GetSymbolModelByName(string symbolName, IPublicCancellationToken cancellationToken);

        IPromise<GetSymbolModelResult> GetSymbolModelById(long symbolId, IPublicCancellationToken cancellationToken);
    }
}
