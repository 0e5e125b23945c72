using Common.Domain.Trading.Deals;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A filled or partly filled deal gets the positive colour, any other status the negative one;
    /// each platform gives its own colour type.
    /// </summary>
    public abstract class DealStatusToColorConverterBase<TColor> : ValueConverter<DealStatus, TColor>
    {
        #region Fields

        private readonly TColor _positiveColor;
        private readonly TColor _negativeColor;

        #endregion

        #region Constructors

        protected DealStatusToColorConverterBase(TColor positiveColor, TColor negativeColor)
        {
            _positiveColor = positiveColor;
            _negativeColor = negativeColor;
        }

        #endregion

        protected override TColor TypedConvert(DealStatus value, object parameter)
        {
            return value == DealStatus.Filled || value == DealStatus.PartiallyFilled
                ? _positiveColor
                : _negativeColor;
        }
    }
}
