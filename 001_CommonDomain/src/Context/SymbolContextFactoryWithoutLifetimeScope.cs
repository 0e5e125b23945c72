/*
 * Exported factory that wraps each given symbol, null included, in a new SymbolContext, with no
 * lifetime scope or caching.
 */
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.Domain.Context
{
    [Export(typeof(ISymbolContextFactoryWithoutLifetimeScope))]
    public sealed class SymbolContextFactoryWithoutLifetimeScope : ISymbolContextFactoryWithoutLifetimeScope
    {
        public ISymbolContext CreateForSymbol(ISymbol symbol)
        {
            return new SymbolContext(symbol);
        }
    }
}
