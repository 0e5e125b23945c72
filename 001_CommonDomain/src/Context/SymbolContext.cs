/*
 * Immutable wrapper holding one symbol as the value of a symbol context.
 */
using Common.Domain.Symbols;

namespace Common.Domain.Context
{
    public sealed class SymbolContext : ISymbolContext
    {
        public SymbolContext(ISymbol value)
        {
            Value = value;
        }

        public ISymbol Value { get; }
    }
}
