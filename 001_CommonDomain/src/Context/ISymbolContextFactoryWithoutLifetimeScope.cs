using Common.Domain.Symbols;

namespace Common.Domain.Context
{
    /// <summary>
    /// Makes symbol contexts that begin no lifetime scope of their own.
    /// </summary>
    public interface ISymbolContextFactoryWithoutLifetimeScope
    {
        ISymbolContext CreateForSymbol(ISymbol symbol);
    }
}
