/*
 * Exercises three trading controls against small test view models: the size control with its
 * editable spinner and preset rows, the sell quick-trade button with its single-click command
 * binding, and the pending-order expiry control with its date and time pickers. Every test begins
 * with Start. Start sets up binding, installs a test container with a left-to-right culture as the
 * root resolver, creates the Application and resumes a fresh activity. Each control then gets a
 * DataContext, either directly or through a BindableOwner and BindingBehaviorFactory. The tests
 * drive the control's views and read the resulting values back from the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using Common.Domain.Application;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.ValueSources;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Tests.App.Binding;
using Mobile.Tests.Screens;
using Mobile.Tests.ViewModels.Trade;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.ValueSources.Threading;
using Xunit;
using SizeControlView = Mobile.Droid.miriNex.Views.Controls.SizeControl.SizeControl;

namespace Mobile.Tests.App.Controls
{
    public class SizeAndQuickTradeControlTests
    {
        /// <summary>
        /// The server's size rules: a size must be above zero.
        /// </summary>
        public sealed class SizeValues : ViewModel, ISizeValuesViewModel
        {
            private decimal? _value;

            public decimal? Value
            {
                get => _value;
                set
                {
                    SetProperty(ref _value, value);
                    // The error is recomputed on every set. A value of 1.5 clears it, while 0 or
                    // null gets "Wrong size", because comparing a null decimal with 0 gives false.
                    Errors[nameof(Value)] = value > 0 ? null : "Wrong size";
                    // Errors is a plain dictionary that raises nothing when it changes. The change
                    // is therefore announced under its name so bound controls read the errors
                    // again.
                    RaisePropertyChanged(nameof(Errors));
                }
            }

            public IDictionary<string, string> Errors { get; } = new Dictionary<string, string>();

            public IThreadSafeValueSourceViewModel<IReadOnlyList<IPredefinedSizeValueViewModel>> PredefinedValues { get; init; }
        }

        /// <summary>
        /// Wraps SizeValues as the size control's DataContext. Its own Errors dictionary stays
        /// empty.
        /// </summary>
        public sealed class Size : ViewModel, ISizeViewModel
        {
            public bool IsLimitedRiskAccount => false;

            public ISizeValuesViewModel SizeValuesViewModel { get; init; }

            public IDictionary<string, string> Errors { get; } = new Dictionary<string, string>();
        }

        /// <summary>
        /// A preset row: the value it shows and whether it is greyed out.
        /// </summary>
        public sealed record Preset(decimal DisplayValue, bool IsDisabled) : IPredefinedSizeValueViewModel;

        /// <summary>
        /// The culture saved on the device: left to right.
        /// </summary>
        public sealed class LtrCulture : IDroidCachedCultureUIThreadService
        {
            public bool HasValue => true;

            public bool IsRightToLeftLayout => false;

            public bool IsPhoneCultureDiffersFromAppCulture => false;

            public void UpdateCulture(string cultureName)
            {
            }
        }

        /// <summary>
        /// Shared setup for every test. It returns a resumed activity with binding, the root
        /// resolver and the Application already in place, so controls can be built immediately
        /// afterwards.
        /// </summary>
        private static Activity Start()
        {
            new DroidBindingInitializer().Initialize();
            RootResolver.Instance = TestContainer.Build(new LtrCulture());
            _ = new Application();
            return ScreenHost.Resume(new Activity());
        }

        [Fact]
        public void TypedSizeReachesTheViewModelAndAWrongSizeShowsItsError()
        {
            var activity = Start();
            var presets = new List<IPredefinedSizeValueViewModel> { new Preset(0.5m, false), new Preset(100m, true) };
            var values = new SizeValues { Value = 1.5m, PredefinedValues = new ThreadSafeValueSourceViewModel<IReadOnlyList<IPredefinedSizeValueViewModel>>(new ConstantValueSource<IReadOnlyList<IPredefinedSizeValueViewModel>>(presets)) };
            var control = new SizeControlView(activity, null);
            activity.SetContentView(control);
            control.DataContext = new Size { SizeValuesViewModel = values };
            var spinner = control.FindViewById<SizeEditableBindableSpinner>(Resource.Id.size_value_editable_bindable_spinner);
            // Row 1 is the 100 preset. It is marked disabled, so its text is drawn in the disabled
            // grey checked below.
            var row = (TextView)spinner.Adapter.GetView(1, null, spinner);
            // 1.5 passes the above-zero rule, so no error shows at first.
            Assert.Equal(("1.5", false, "100"), (spinner.Text, spinner.ErrorEnabled, row.Text));
            Assert.Equal(activity.Resources.GetColor(Resource.Color.text_disabled_grey).ToArgb(), row.CurrentTextColor);

            // Typed text is parsed and written to Value.
            spinner.Text = "0.25";
            Assert.Equal(0.25m, values.Value);

            // 0 fails the above-zero rule, and the error set by the Value setter comes back to the
            // spinner as text with ErrorEnabled on.
            spinner.Text = "0";
            Assert.Equal((0m, true, "Wrong size"), (values.Value, spinner.ErrorEnabled, spinner.Error));
        }

        [Fact]
        public void TappedQuickTradeButtonShowsTheQuoteRunsItsCommandOnceAndTurnsDisabled()
        {
            var activity = Start();
            var button = new SellQuickTradeButton(activity, null);
            activity.SetContentView(button);
            // Counts how many times the command runs.
            var sold = 0;
            var viewModel = new ControlBindingTests.SideViewModel { Quote = new Quote(1.2345m, new DigitsInfo(4, 1)) };
            viewModel.Trade = new MobileRelayCommand(() => sold++, () => true, true);
            var tradeButton = button.FindViewById<Button>(Resource.Id.tradeButton);
            tradeButton.Layout(0, 0, 200, 72);
            // BindOneWay pushes Quote into the button's own property through the given setter.
            // BindSingleClickAndEnability ties the button's click to Trade; the asserts below show
            // that it fires once and then leaves the button disabled.
            var screen = new BindableOwner<ControlBindingTests.SideViewModel>(set => set
                .BindOneWay(button, (v, quote) => v.Quote = quote, vm => vm.Quote)
                .BindSingleClickAndEnability(button, vm => vm.Trade));
            new BindingBehaviorFactory(null, new BindingSetFactory()).Create<BindableOwner<ControlBindingTests.SideViewModel>, ControlBindingTests.SideViewModel>(screen);
            screen.BindingContext.DataContext = viewModel;
            // A downward trend paints the trade button's shape in the negative colour.
            button.TrendDirection = TrendDirection.Down;

            Assert.Equal(("1.2345", "Sell"), (button.FindViewById<TextView>(Resource.Id.priceTextView).Text, button.FindViewById<TextView>(Resource.Id.tradeSideTextView).Text));
            Assert.Equal(ContextCompat.GetColor(activity, Resource.Color.negative), ShapeColor(tradeButton));

            // There are two taps, but the command must run only once, and the button ends up
            // disabled with its shape turned grey.
            tradeButton.PerformClick();
            tradeButton.PerformClick();
            Assert.Equal((1, false), (sold, button.Enabled));
            Assert.Equal(ContextCompat.GetColor(activity, Resource.Color.gray_4), ShapeColor(tradeButton));
        }

        /// <summary>
        /// Starts unchecked, with a preset date and time and a constant duration text.
        /// </summary>
        public sealed class Expiry : ViewModel, IPendingOrderExpiryViewModel
        {
            private bool _isEnabled;
            private DateTime? _date = new DateTime(2030, 1, 2);

            public bool IsEnabled { get => _isEnabled; set => SetProperty(ref _isEnabled, value); }

            public DateTime? Date { get => _date; set => SetProperty(ref _date, value); }

            public TimeSpan? Time { get; set; } = new TimeSpan(10, 30, 0);

            public IThreadSafeValueSourceViewModel<string> Duration { get; } = new ThreadSafeValueSourceViewModel<string>(new ConstantValueSource<string>("1d"));

            /// <summary>
            /// Both error keys are present but hold null, because Dictionary's indexer throws for a
            /// key that is absent.
            /// </summary>
            public IDictionary<string, string> Errors { get; } = new Dictionary<string, string> { [nameof(Date)] = null, [nameof(Time)] = null };
        }

        [Fact]
        public void ExpiryShowsItsFieldsOnlyWhileCheckedAndTakesThePickedDate()
        {
            var activity = Start();
            var control = new PendingOrderExpiryControl(activity, null);
            var viewModel = new Expiry();
            control.DataContext = viewModel;
            var group = control.FindViewById<Group>(Resource.Id.HiddenLayout);
            var date = control.FindViewById<DateEditText>(Resource.Id.DatePicker);
            // While the box is unchecked, the group holding the date and time fields is Gone.
            Assert.Equal(ViewStates.Gone, group.Visibility);
            // The date is written day first, then month, and the duration text gets a label in
            // front of the value.
            Assert.Equal(("02/01/2030", "10:30", "Duration: 1d"), (date.EditText.Text, control.FindViewById<TimeEditText>(Resource.Id.TimePicker).EditText.Text, control.FindViewById<TextView>(Resource.Id.ExpiryDurationTextView).Text));

            // Checking the box sets IsEnabled through the binding, and the group turns Visible.
            control.FindViewById<CheckBox>(Resource.Id.ExpiryCheckBox).Checked = true;
            Assert.Equal((true, ViewStates.Visible), (viewModel.IsEnabled, group.Visibility));

            // Tapping the date field opens a date picker. The last DatePickerDialog shown is the
            // one this tap opened.
            date.EditText.PerformClick();
            Dialog.Shown.OfType<DatePickerDialog>().Last().PickDate(new DateTime(2030, 3, 4));
            // The picked date reaches the view model and is written back into the field in the
            // same day-first format.
            Assert.Equal((new DateTime(2030, 3, 4), "04/03/2030"), (viewModel.Date, date.EditText.Text));
        }

        /// <summary>
        /// Reads the colour of the rectangle layer in a view's layered background. The casts expect
        /// the background to be a LayerDrawable with a ShapeDrawable under that layer id.
        /// </summary>
        private static int ShapeColor(View view)
        {
            return ((ShapeDrawable)((LayerDrawable)view.Background).FindDrawableByLayerId(Resource.Id.Rectangle_142)).Paint.Color.ToArgb();
        }
    }
}
