/*
 * Promise result listing symbols for a conversion. Success is passed in, and the list is stored as
 * given, even when it is null.
 */
using System.Collections.Generic;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers
{
    public class SymbolsForConversionResult : PromiseResult
    {
        public SymbolsForConversionResult(bool succeed, IReadOnlyList<ISymbol> symbols) : base(succeed)
        {
            Symbols = symbols;
        }

        public IReadOnlyList<ISymbol> Symbols { get; }
    }
}
