/*
 * Drives the data-binding extensions end to end using small test view models. A binding set is
 * described in a BindableOwner, BindingBehaviorFactory attaches it, and only then is the
 * DataContext assigned, which pushes view-model values into the Android views. Binding
 * initialisation runs first in each test. The checks cover a validation error read from the Errors
 * dictionary, inverted visibility, typed text written back as a number, and an action-menu header
 * filled from a follower view model.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using Xunit;

namespace Mobile.Tests.App.Binding
{
    public class BindingSetExtensionsTests
    {
        /// <summary>
        /// Holds a number and a flag that raise change notifications through SetProperty. Errors is
        /// keyed by property name and stays empty until a test fills it.
        /// </summary>
        public sealed class VolumeViewModel : ViewModel, IViewModelWithValidation
        {
            private decimal _volume;
            private bool _isHidden;

            public decimal Volume { get => _volume; set => SetProperty(ref _volume, value); }

            public bool IsHidden { get => _isHidden; set => SetProperty(ref _isHidden, value); }

            public IDictionary<string, string> Errors { get; } = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns fixed answers, so the header test can expect the description text exactly.
        /// </summary>
        public sealed class FollowerViewModel : ViewModel, IFollowerViewModel
        {
            public CopyingStatus CopyingStatus => CopyingStatus.Enabled;

            public string CopyingStatusDescription => "Copying";

            public bool IsCollateralOver => false;
        }

        [Fact]
        public void NumericValidationReadsTheErrorUnderTheValuesNameAndWritesTypedNumbersBack()
        {
            new DroidBindingInitializer().Initialize();
            var activity = new Activity();
            var control = new NumericControl(activity, null);
            var label = new TextView(activity);
            var viewModel = new VolumeViewModel { Volume = 1.5m, IsHidden = true };
            // The error is stored under the property's name, which is where the validation binding
            // looks for it.
            viewModel.Errors["Volume"] = "Too small";
            var screen = new BindableOwner<VolumeViewModel>(set => set
                .BindNumericWithValidation(control, vm => vm.Volume)
                .BindInvertedVisibility(label, vm => vm.IsHidden));
            new BindingBehaviorFactory(null, new BindingSetFactory()).Create<BindableOwner<VolumeViewModel>, VolumeViewModel>(screen);
            screen.BindingContext.DataContext = viewModel;

            // IsHidden being true is inverted to Gone, and a non-empty error also turns
            // ErrorEnabled on.
            Assert.Equal((1.5m, "Too small", true, ViewStates.Gone), (control.Value, control.Error, control.ErrorEnabled, label.Visibility));

            // The binding also runs the other way: the text "2.25" is parsed and written to Volume
            // as 2.25m.
            control.Text = "2.25";
            Assert.Equal(2.25m, viewModel.Volume);
        }

        [Fact]
        public void ActionMenuHeaderShowsTheFollowersCopyingStatus()
        {
            new DroidBindingInitializer().Initialize();
            var activity = new Activity();
            _ = new Application();
            var screen = new BindableOwner<VolumeViewModel>(_ => { });
            var header = ActionMenuHeaderHolder.CreateAndInitialize(screen, new FollowerViewModel(), new LinearLayout(activity), Resource.Layout.follower_action_menu_header);

            Assert.Equal("Copying", header.Content.FindViewById<TextView>(Resource.Id.follower_action_menu_header_textView).Text);
        }
    }
}
