/*
 * Creates a range view model from two values and their minimum and maximum bounds.
 */
namespace Mobile.ViewModels.Controls.RangeSlider
{
    public interface IRangeViewModelFactory
    {
        IRangeViewModel Create(decimal from, decimal to, decimal minValue, decimal maxValue);
    }
}
