using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Translates one proto that names its symbol by id, awaiting the symbol from the repository.
    /// </summary>
    public abstract class AsyncSymbolDependentTranslatorBase2<TProto, TDomain>
    {
        private readonly ISymbolRepository _symbolRepository;

        protected AsyncSymbolDependentTranslatorBase2(ISymbolRepository symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        /// <summary>
        /// A failure when the symbol is not found; cancelled when the token is.
        /// </summary>
        public async Task<Result<TDomain>> TranslateAsync(TProto proto, IPublicCancellationToken publicCancellationToken)
        {
            var symbolSource = new TaskCompletionSource<GetSymbolModelResult>();
            using (publicCancellationToken.SystemThreadingToken.Register(() => symbolSource.TrySetCanceled()))
            {
                _symbolRepository.GetSymbolModelById(GetSymbolId(proto), publicCancellationToken)
                    .OnCompleted(r => symbolSource.TrySetResult(r));
                var symbolResult = await symbolSource.Task;
                return symbolResult.Succeed
                    ? Result<TDomain>.Success(DoTranslate(proto, symbolResult.SymbolModel))
                    : Result<TDomain>.Failure();
            }
        }

        protected abstract TDomain DoTranslate(TProto proto, ISymbol symbolModel);

        protected abstract long GetSymbolId(TProto proto);
    }
}
