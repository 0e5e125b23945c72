using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.Slider
{
    /// <summary>
    /// A value picked between limits, by typing it or by moving a slider.
    /// </summary>
    public interface ISliderViewModel : IViewModel
    {
        decimal Value { get; set; }

        decimal MinValue { get; }

        decimal MaxValue { get; }
    }
}
