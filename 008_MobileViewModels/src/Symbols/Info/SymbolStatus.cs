using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// Whether a symbol trades now, and the icon that tells it.
    /// </summary>
    public sealed class SymbolStatus
    {
        public SymbolStatus(SymbolState symbolState)
        {
            SymbolState = symbolState;
        }

        public SymbolState SymbolState { get; }

        public SymbolStatusIcon SymbolStatusIcon => SymbolState.ToSymbolStatusIcon();
    }
}
