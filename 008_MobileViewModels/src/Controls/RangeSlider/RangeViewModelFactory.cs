/*
 * Container-registered factory that builds a new RangeViewModel on each call, passing the values
 * through unchanged; clamping happens only on later property sets.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Controls.RangeSlider
{
    [Export(typeof(IRangeViewModelFactory))]
    public class RangeViewModelFactory : IRangeViewModelFactory
    {
        #region IRangeViewModelFactory

        public IRangeViewModel Create(decimal from, decimal to, decimal minValue, decimal maxValue)
        {
            return new RangeViewModel(from, to, minValue, maxValue);
        }

        #endregion
    }
}
