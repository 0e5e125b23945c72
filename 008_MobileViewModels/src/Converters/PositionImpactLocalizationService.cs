using System;
using Common.Domain.Deals;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// The texts of what a deal did to its position.
    /// </summary>
    public static class PositionImpactLocalizationService
    {
        /// <summary>
        /// An empty text when the impact is not known.
        /// </summary>
        public static string Localize(PositionImpact? positionImpact)
        {
            switch (positionImpact)
            {
                case null:
                    return string.Empty;
                case PositionImpact.Open:
                    return MobileStrings.PositionImpact_Open;
                case PositionImpact.Increase:
                    return MobileStrings.PositionImpact_Increase;
                case PositionImpact.PartialClose:
                    return MobileStrings.PositionImpact_PartialClose;
                case PositionImpact.Close:
                    return MobileStrings.PositionImpact_Close;
                case PositionImpact.Reverse:
                    return MobileStrings.PositionImpact_Reverse;
                default:
                    throw new ArgumentOutOfRangeException(nameof(positionImpact), positionImpact, null);
            }
        }
    }
}
