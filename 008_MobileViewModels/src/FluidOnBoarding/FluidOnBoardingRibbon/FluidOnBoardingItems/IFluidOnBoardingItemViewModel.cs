using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon.FluidOnBoardingItems
{
    /// <summary>
    /// One item of the onboarding ribbon: a step the user is invited to take.
    /// </summary>
    public interface IFluidOnBoardingItemViewModel : IViewModel
    {
        string Title { get; }

        /// <summary>
        /// The item's own colour as "#RRGGBB"; null to use <see cref="Color"/>.
        /// </summary>
        string CustomColor { get; }

        FluidOnBoardingItemColor Color { get; }

        bool IsCloseButtonVisible { get; }

        bool IsNavigationArrowVisible { get; }

        /// <summary>
        /// Takes the step, e.g. opens its screen; cannot run once the item is hidden.
        /// </summary>
        IMobileCommand TryToExecuteOnBoardingCommand { get; }

        /// <summary>
        /// Hides the item; can run only when the item may be closed.
        /// </summary>
        IMobileCommand HideOnBoardingCommand { get; }
    }
}
