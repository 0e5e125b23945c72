using Common.Domain.Symbols;

namespace Common.Domain.Context
{
    /// <summary>
    /// The symbol a screen or card works with.
    /// </summary>
    public interface ISymbolContext
    {
        ISymbol Value { get; }
    }
}
