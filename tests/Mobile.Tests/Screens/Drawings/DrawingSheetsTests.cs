/*
 * Drives the chart drawing sheets as a user would, against one Fibonacci retracement placed in a
 * repository whose persistence double records every save. Each test adds a sheet view to a resumed
 * main activity's content frame, binds its view model on the UI thread, taps a tab or control
 * through ScreenHost.OnUI, and then checks the drawing's state and the recorded saves. The
 * constructor restores the app's containers first, so commands and navigation resolve from the
 * app's own registrations.
 */
using System;
using Android.Views;
using Android.Widget;
using Common.Domain.Chart;
using Common.Domain.Drawings.FibonacciRetracement;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Standard;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.ViewModels.Settings;
using Mobile.Tests.Domain;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace Mobile.Tests.Screens.Drawings
{
    public class DrawingSheetsTests
    {
        /// <summary>
        /// Its Saved list is how tests count saves, so some tests clear it after setup to count
        /// only the action under test.
        /// </summary>
        private readonly TestPersistenceService _persistence = new TestPersistenceService();
        private readonly IMainThreadFibonacciRetracement _drawing;
        private readonly MainActivity _activity = new MainActivity();
        private readonly IMainThreadChartColorsViewModel _colors =
            new MainThreadChartColorsViewModel(new FakeApplicationThemeForMainThreadProvider(), new ColorConfigurationProvider());

        public DrawingSheetsTests()
        {
            // The static resolvers may hold another test's containers, and the sheets' commands
            // and navigation resolve from them.
            ScreenHost.UseAppContainers();
            _drawing = DrawingScreensTests.PlaceRetracement(DrawingScreensTests.Repository(_persistence));
            ScreenHost.Resume(_activity);
        }

        /// <summary>
        /// Resolved on each access, from whichever container Resolver.Instance holds at that
        /// moment.
        /// </summary>
        private static IMobileRelayCommandFactory Commands => Resolver.Instance.Resolve<IMobileRelayCommandFactory>();

        /// <summary>
        /// The sheet is attached to the frame before bind sets its DataContext, and both happen in
        /// one UI-thread call, so binding never runs off the UI thread.
        /// </summary>
        private TView Show<TView>(TView sheet, Action bind) where TView : View
        {
            ScreenHost.OnUI(() => { _activity.ContentFrame.AddView(sheet); bind(); });
            return sheet;
        }

        /// <summary>
        /// With tapId 0 the tab itself is clicked; otherwise the child with that id inside it, so
        /// TapTab(sheet, id, 1, imageId) clicks the image in the second tab.
        /// </summary>
        private static void TapTab(View sheet, int itemsId, int index, int tapId = 0) => ScreenHost.OnUI(() =>
        {
            var tab = sheet.FindViewById<HorizontalItemsControl>(itemsId).ItemsPanel.GetChildAt(index);
            (tapId == 0 ? tab : tab.FindViewById(tapId)).PerformClick();
        });

        /// <summary>
        /// Opens the details sheet and taps the first parameter tab's image, which shows the
        /// standard colour picker; the result is null if no picker fragment is tagged.
        /// </summary>
        private StandardColorPickerDialogView TapColour()
        {
            var sheet = new FullScreenChartDrawingDetailsSheetView(_activity);
            var navigation = Resolver.Instance.Resolve<INavigationService>();
            Show(sheet, () => sheet.DataContext = new DrawingDetailsSheetViewModel(Commands, navigation, _colors, _drawing, () => { }));
            TapTab(sheet, Resource.Id.drawing_settings_parameters, 0, Resource.Id.drawing_parameters_sheet_parameter_view_image_view);
            // An empty round trip to the UI thread lets work queued by the tap run before the
            // picker is looked up.
            ScreenHost.OnUI(() => { });
            _persistence.Saved.Clear();
            return (StandardColorPickerDialogView)_activity.SupportFragmentManager.FindFragmentByTag(nameof(StandardColorPickerDialogView));
        }

        [Fact]
        public void TheColourTabOpensThePickerThroughNavigationAndItsPickRecoloursAndSavesTheDrawing()
        {
            var picker = TapColour();

            ScreenHost.OnUI(() =>
            {
                // Chooses a colour circle, then applies the choice.
                picker.View.FindViewById(2131233439).FindViewById(Resource.Id.color_circle).PerformClick();
                picker.View.FindViewById(2131233432).PerformClick();
            });

            Assert.Equal(Color.FromArgb(255, 0xEF, 0x53, 0x50), _drawing.Color);
            Assert.Single(_persistence.Saved);
            // Another round trip lets the picker's dismissal finish before checking that its
            // fragment is gone.
            ScreenHost.OnUI(() => { });
            Assert.Null(_activity.SupportFragmentManager.FindFragmentByTag(nameof(StandardColorPickerDialogView)));
        }

        [Fact]
        public void ApplyingThePickerWithNoColourChosenLeavesTheDrawingAlone()
        {
            // Read before the picker opens, so the check holds whatever colour the retracement was
            // placed with.
            var before = _drawing.Color;

            var picker = TapColour();
            ScreenHost.OnUI(() => picker.View.FindViewById(2131233432).PerformClick());

            Assert.Equal(before, _drawing.Color);
            Assert.Empty(_persistence.Saved);
        }

        [Fact]
        public void ThePickersCustomButtonSwitchesToTheCustomPicker()
        {
            var picker = TapColour();
            ScreenHost.OnUI(() => picker.View.FindViewById(2131233430).PerformClick());
            // Lets the switch to the custom picker complete before looking up its fragment.
            ScreenHost.OnUI(() => { });

            Assert.NotNull(_activity.SupportFragmentManager.FindFragmentByTag(nameof(CustomColorPickerDialogView)));
        }

        [Fact]
        public void EditingTheSecondPointsPriceMovesItAndSavesTheDrawing()
        {
            var time = new DateTime(2026, 1, 5, 10, 0, 0);
            // Start price 1.1 at the given time and end price 1.2 one hour later, so only the end
            // point should change.
            _drawing.SetPointsFromMainThread(new Point(1.1, time), new Point(1.2, time.AddHours(1)));
            var sheet = new FullScreenChartDrawingCoordinatesSheetView(_activity);
            Show(sheet, () => sheet.DataContext = new DrawingCoordinatesSheetViewModel(Commands, _colors, _drawing, 5));

            // Index 1 selects the second point's tab.
            TapTab(sheet, Resource.Id.HorizontalItemsControl, 1, Resource.Id.drawing_parameters_sheet_parameter_view_image_view);
            var list = sheet.FindViewById<ViewGroup>(Resource.Id.SelectedParameterDecoratedRecyclerView);
            _persistence.Saved.Clear();
            // The first row edits the price: 1.25 replaces the end price of 1.2, and the end time
            // stays one hour after the start.
            ScreenHost.OnUI(() => list.GetChildAt(0).FindViewById<MaterialIncrementableNumericControl>(Resource.Id.numeric_control).Value = 1.25m);

            Assert.Equal(new Point(1.25, time.AddHours(1)), _drawing.Memento.EndPoint);
            Assert.Equal(1.1, _drawing.Memento.StartPoint.Price);
            Assert.Single(_persistence.Saved);
        }

        [Fact]
        public void HidingAPriceLevelInThePriceTabSavesTheRetracement()
        {
            var sheet = new FullScreenChartPriceTimeLevelsSheetView(_activity);
            Show(sheet, () => sheet.DataContext = new PriceTimeLevelsSheetViewModel(Commands, _colors, _drawing));
            Assert.Equal("Price", sheet.FindViewById<HorizontalItemsControl>(Resource.Id.drawing_details_price_time_items_list).ItemsPanel.GetChildAt(0).FindViewById<TextView>(Resource.Id.TitleView).Text);

            TapTab(sheet, Resource.Id.drawing_details_price_time_items_list, 0);
            var list = sheet.FindViewById<ViewGroup>(Resource.Id.drawing_details_price_time_selected_parameter_parameter_list);
            Assert.Equal(ViewStates.Visible, list.Visibility);
            // The level's current flag is kept so the check holds whether clicking the third row's
            // checkbox hides or shows it.
            var shown = _drawing.Levels[2].IsDisplayed;
            ScreenHost.OnUI(() => list.GetChildAt(2).FindViewById<CheckBox>(Resource.Id.checkbox).PerformClick());

            Assert.Equal(!shown, _drawing.Levels[2].IsDisplayed);
            Assert.NotEmpty(_persistence.Saved);
        }
    }
}
