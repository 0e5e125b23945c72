/*
 * Checks that an on-boarding item view shows its text and background colour from its view model
 * and runs its step action on a tap. After its close button is used, it checks that the hide
 * callback runs and that the item stops taking taps.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Main.FluidOnBoardingItems;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon.FluidOnBoardingItems;
using Xunit;

namespace Mobile.Tests.Screens.Main
{
    public class MainHeaderTests
    {
        [Fact]
        public void OnBoardingItemTakesItsStepUntilClosed()
        {
            // calls records both callbacks in order, so the test can tell the step action apart
            // from the hide callback.
            var calls = new List<string>();
            var view = new FluidOnBoardingView(ScreenHost.Resumed<Android.App.Activity>())
            {
                DataContext = new FluidOnBoardingItemViewModel("Make a deposit", FluidOnBoardingItemColor.Primary, "#FF8800", () => calls.Add("deposit"), item => calls.Add("hidden"))
            };
            // The six-digit colour string comes back as an integer with a full alpha byte in
            // front.
            Assert.Equal(("Make a deposit", unchecked((int)0xFFFF8800)), (view.FindViewById<TextView>(Resource.Id.navigation_text).Text, view.BackgroundColor));

            view.PerformClick();
            view.FindViewById<ImageButton>(Resource.Id.close_button).PerformClick();
            // This tap on the closed item adds nothing to calls, as the assertion below shows, and
            // the view ends up disabled.
            view.PerformClick();

            Assert.Equal(new[] { "deposit", "hidden" }, calls);
            Assert.False(view.Enabled);
        }
    }
}
