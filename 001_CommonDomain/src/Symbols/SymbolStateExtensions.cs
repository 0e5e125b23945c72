namespace Common.Domain.Symbols
{
    public static class SymbolStateExtensions
    {
        /// <summary>
        /// A disabled symbol or one on a market break cannot be traded now; its texts are greyed.
        /// </summary>
        public static bool IsSymbolDisabledOrMarketBreak(this SymbolState state)
        {
            return state == SymbolState.Disabled || state == SymbolState.MarketBreak;
        }

        /// <summary>
        /// The status icon of the state; a tradable symbol gets the general one.
        /// </summary>
        public static SymbolStatusIcon ToSymbolStatusIcon(this SymbolState state)
        {
            switch (state)
            {
                case SymbolState.Disabled:
                    return SymbolStatusIcon.Disabled;
                case SymbolState.MarketBreak:
                    return SymbolStatusIcon.MarketBreak;
                case SymbolState.Closed:
                    return SymbolStatusIcon.Closed;
                case SymbolState.Maintenance:
                    return SymbolStatusIcon.Maintenance;
                default:
                    return SymbolStatusIcon.General;
            }
        }
    }
}
