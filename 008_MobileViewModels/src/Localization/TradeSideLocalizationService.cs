using Common.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// The text of a trade side as the user reads it.
    /// </summary>
    public static class TradeSideLocalizationService
    {
        /// <summary>
        /// Buy for TradeSide.Buy; every other side reads Sell.
        /// </summary>
        public static string ToLocalizedString(TradeSide tradeSide)
        {
            return tradeSide == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;
        }
    }
}
