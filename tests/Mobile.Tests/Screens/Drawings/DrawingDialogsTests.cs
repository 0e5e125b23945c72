/*
 * Opens the drawing set-up switcher and both colour pickers as dialog fragments on a resumed
 * activity, then clicks or touches their views. Each view model gets the app's navigation service
 * and a lambda that captures what is submitted or applied. A test can therefore check both that
 * nothing is sent early and what is finally sent.
 */
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Common.Domain.Application;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Standard;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace Mobile.Tests.Screens.Drawings
{
    public class DrawingDialogsTests
    {
        private readonly FragmentActivity _activity = new FragmentActivity();

        /// <summary>
        /// xUnit runs this for each test; the app containers are set up before the activity is
        /// resumed, so every dialog finds its services.
        /// </summary>
        public DrawingDialogsTests()
        {
            ScreenHost.UseAppContainers();
            ScreenHost.Resume(_activity);
        }

        private static INavigationService Navigation => RootResolver.Instance.Resolve<INavigationService>();

        /// <summary>
        /// Shows the dialog under the tag "dialog" and returns its view; the tests rely on that
        /// view existing as soon as Show returns.
        /// </summary>
        private View Show(DialogFragment dialog)
        {
            dialog.Show(_activity.SupportFragmentManager, "dialog");
            return dialog.View;
        }

        [Fact]
        public void SwitchingTheSetUpRetintsTheOptionsAndSubmitsTheChoice()
        {
            bool? submitted = null;
            var colors = RootResolver.Instance.Resolve<IMainThreadChartColorsViewModel>();
            var view = Show(new ChartDrawingsSetUpSwitcherDialogFragment
            {
                DataContext = new ChartDrawingsSetUpSwitcherViewModel(colors, Navigation, true, s => submitted = s)
            });
            var drawingText = view.FindViewById<TextView>(Resource.Id.description).Text;

            // Picking the default option changes the description and tints the drawing option with
            // the switched-off ring colour.
            view.FindViewById(Resource.Id.default_ring).PerformClick();

            Assert.NotEqual(drawingText, view.FindViewById<TextView>(Resource.Id.description).Text);
            Assert.Equal(colors.Configuration.OptionRingOff.ToAndroidColor().ToArgb(),
                view.FindViewById<ImageView>(Resource.Id.drawing_ring).ImageTintList.DefaultColor);
            view.FindViewById(Resource.Id.okButton).PerformClick();
            // The submitted choice is false, the option picked, not the true the switcher started
            // with.
            Assert.False(submitted);
        }

        [Fact]
        public void APickedStandardColourIsAppliedOnlyOnApply()
        {
            Color? applied = null;
            var view = Show(new StandardColorPickerDialogView
            {
                DataContext = new StandardColorPickerPageViewModel(Navigation, Color.FromArgb(255, 255, 255, 255), c => applied = c, () => { })
            });

            // Clicking a swatch's colour circle only picks it.
            view.FindViewById(2131233439).FindViewById(Resource.Id.color_circle).PerformClick();
            Assert.Null(applied);
            // This click applies the pick, passing the swatch's fixed colour to the lambda.
            view.FindViewById(2131233432).PerformClick();

            Assert.Equal(Color.FromArgb(255, 0xEF, 0x53, 0x50), applied);
        }

        [Fact]
        public void TouchingTheHueScaleAndTheAreaPicksACustomColour()
        {
            Color? applied = null;
            // Starts on opaque red with a single recent colour, opaque blue.
            var vm = new CustomColorPickerPageViewModel(Navigation, Color.FromArgb(255, 255, 0, 0), new[] { Color.FromArgb(255, 0, 0, 255) }, c => applied = c, () => { });
            var view = Show(new CustomColorPickerDialogView
            {
                DataContext = vm
            });
            var scale = view.FindViewById<ColorScaleView>(Resource.Id.color_scale);
            var selector = view.FindViewById<ColorSelectorView>(Resource.Id.color_selector);
            // Both views get sizes so that touch positions map to colours: the scale is 300 wide
            // and the selector 100 by 100.
            scale.Layout(0, 0, 300, 20);
            selector.Layout(0, 0, 100, 100);

            // A touch at x 100, a third of the way along the scale, is expected to turn the area's
            // main colour pure green.
            scale.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 100, 10, 0));
            // A touch halfway across the selector's top edge gives green with 128 in its other two
            // channels.
            selector.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 50, 0, 0));

            Assert.Equal(Color.FromArgb(255, 0, 255, 0), view.FindViewById<ColorAreaView>(Resource.Id.color_area).MainColor);
            Assert.Equal(Color.FromArgb(255, 128, 255, 128), selector.CurrentColor);
            // Choosing the first recent colour replaces the current one with blue.
            view.FindViewById(Resource.Id.recent_color_1).FindViewById(Resource.Id.color_circle).PerformClick();
            Assert.Equal(Color.FromArgb(255, 0, 0, 255), selector.CurrentColor);
            view.FindViewById(Resource.Id.apply_button).PerformClick();
            // Apply passes on the current colour, the recent blue, not the green chosen by touch.
            Assert.Equal(Color.FromArgb(255, 0, 0, 255), applied);
        }
    }
}
