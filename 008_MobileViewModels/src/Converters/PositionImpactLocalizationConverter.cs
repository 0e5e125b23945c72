/*
 * Singleton binding converter that passes a nullable position impact to
 * PositionImpactLocalizationService.Localize and returns that text. A null value goes to the
 * service unchanged. The private constructor keeps Instance as the only object.
 */
using Common.Domain.Deals;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class PositionImpactLocalizationConverter : ValueConverter<PositionImpact?, string>
    {
        #region Construction

        private PositionImpactLocalizationConverter()
        {
        }

        #endregion

        #region Protected methods

        protected override string TypedConvert(PositionImpact? value, object parameter)
        {
            return PositionImpactLocalizationService.Localize(value);
        }

        #endregion

        #region Singleton

        public static readonly PositionImpactLocalizationConverter Instance = new PositionImpactLocalizationConverter();

        #endregion
    }
}
