using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Translates protos that name their symbol by id: it looks the symbols up, then translates
    /// each proto with its symbol. Ready while the symbols and the server connection are.
    /// </summary>
    public abstract class SymbolDependentTranslator<TProto, TDomain> : ReadyStatusWrapper, IAsyncMultiTranslator<TProto, TDomain>
    {
        private readonly ISymbolRepository _symbolRepository;

        protected SymbolDependentTranslator(ISymbolRepository symbolRepository, IServerCommunicator serverCommunicator)
            : base(symbolRepository, serverCommunicator)
        {
            _symbolRepository = symbolRepository;
        }

        /// <summary>
        /// Fails as a whole when any symbol is not found.
        /// </summary>
        public IPromise<TranslatedItemsResult<TDomain>> ToDomain(IEnumerable<TProto> protoObjects)
        {
            var protos = protoObjects.ToList();
            var resultPromise = new Promise<TranslatedItemsResult<TDomain>>();
            var symbolPromises = protos.Select(p => _symbolRepository.GetSymbolModelById(GetSymbolId(p), PublicCancellationToken.None)).ToList();
            new MultiPromise<GetSymbolModelResult>(symbolPromises, PublicCancellationToken.None).OnCompleted(r =>
            {
                var items = r.Succeed ? protos.Select((p, i) => DoTranslate(p, r.Results[i].SymbolModel)).ToList() : null;
                resultPromise.RaiseCompleted(new TranslatedItemsResult<TDomain>(r.Succeed, items));
            });
            return resultPromise;
        }

        protected abstract TDomain DoTranslate(TProto proto, ISymbol symbolModel);

        protected abstract long GetSymbolId(TProto proto);
    }
}
