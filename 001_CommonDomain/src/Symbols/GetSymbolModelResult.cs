/*
 * Promise result for a symbol lookup whose success means exactly that a non-null symbol was found.
 */
using Common.Domain.Promises;

namespace Common.Domain.Symbols
{
    public class GetSymbolModelResult : PromiseResult
    {
        public GetSymbolModelResult(ISymbol symbolModel) : base(symbolModel != null)
        {
            SymbolModel = symbolModel;
        }

        public ISymbol SymbolModel { get; }
    }
}
