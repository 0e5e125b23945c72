namespace Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon
{
    /// <summary>
    /// The app's colours for an onboarding item, used when the item gives no colour of its own.
    /// </summary>
    public enum FluidOnBoardingItemColor
    {
        Primary,
        Success,
        Warning
    }
}
