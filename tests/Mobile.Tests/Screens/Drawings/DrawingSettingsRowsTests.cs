/*
 * Drives the drawing settings rows of a placed Fibonacci retracement through real Android views
 * and checks that each edit reaches the drawing and is saved. Each test builds a list of parameter
 * view models with ShowRows. ShowRows hosts a DecoratedRecyclerView in an activity that has been
 * created, started and resumed, and the test then acts on the rows' child views. The constructor
 * places one retracement and clears the saves that placing it made, so each test's save count
 * covers only its own edits. The levels test follows a navigation call into the levels screen and
 * shows that screen through ScreenHost.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Infrastructure.Navigation;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Settings;
using Mobile.LocalizedStrings;
using Mobile.Tests.Domain;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace Mobile.Tests.Screens.Drawings
{
    public class DrawingSettingsRowsTests
    {
        /// <summary>
        /// Collects each save the drawing repository makes; the tests clear it and count its
        /// entries.
        /// </summary>
        private readonly TestPersistenceService _persistence = new TestPersistenceService();
        private readonly IMainThreadFibonacciRetracement _drawing;
        /// <summary>
        /// Colour view model shared by the rows, built over a fake theme provider.
        /// </summary>
        private readonly IMainThreadChartColorsViewModel _colors =
            new MainThreadChartColorsViewModel(new FakeApplicationThemeForMainThreadProvider(), new ColorConfigurationProvider());

        public DrawingSettingsRowsTests()
        {
            // Runs before anything else in the fixture, so the retracement and the views are built
            // against the app's containers.
            ScreenHost.UseAppContainers();
            _drawing = DrawingScreensTests.PlaceRetracement(DrawingScreensTests.Repository(_persistence));
            // Placing the retracement saves it; clearing here keeps those saves out of every
            // test's count.
            _persistence.Saved.Clear();
        }

        /// <summary>
        /// The drawing sheets' list of parameter rows, each made by the app's template selector.
        /// </summary>
        private static DecoratedRecyclerView ShowRows(params IParameterViewModel[] rows)
        {
            // The activity is created before its content is set and started and resumed after, so
            // the list has laid out its rows before a test reads them with GetChildAt.
            var activity = new Activity();
            var host = new Instrumentation();
            host.CallActivityOnCreate(activity, null);
            var list = new DecoratedRecyclerView(activity, null);
            // The app's drawing selector gives each view model the same row layout the drawing
            // sheets use.
            list.SetItemTemplateSelector(new DrawingItemTemplateSelector());
            list.ItemsSource = rows;
            activity.SetContentView(list);
            host.CallActivityOnStart(activity);
            host.CallActivityOnResume(activity);
            return list;
        }

        [Fact]
        public void EditingALevelInTheLevelsListChangesTheDrawingAndSavesIt()
        {
            var navigation = new TestNavigation();
            // Tapping the levels row's click area must push exactly one view model, which the next
            // line takes as the levels list.
            ShowRows(new DrawingLevelsParameterViewModel(navigation, _drawing)).GetChildAt(0).FindViewById(Resource.Id.clickAreaChangeLevels).PerformClick();
            var levels = Assert.IsAssignableFrom<IDrawingLevelsListViewModel>(Assert.Single(navigation.Calls));
            // The view type is found from the view model's type the same way the app's navigation
            // finds it, and the view is shown bound to that view model.
            var screen = ScreenHost.Show((DrawingLevelsListView)Activator.CreateInstance(DroidNavigationService.FindViewType(levels.GetType())), levels);
            var list = (ViewGroup)screen.View.FindViewById(Resource.Id.listViewDrawingLevels);
            // Child 0 is the header row, so the level rows start at child 1.
            Assert.Equal(MobileStrings.Levels, list.GetChildAt(0).FindViewById<TextView>(Resource.Id.textViewHeader).Text);
            // Because the header takes child 0, child n is the row for level n-1: child 3 edits
            // Levels[2], as the assertion below checks.
            var level = list.GetChildAt(3);

            level.FindViewById<MaterialIncrementableNumericControl>(Resource.Id.controlLevelPercentage).Value = 40m;
            level.FindViewById<ColorSelectionControl>(Resource.Id.controlLevelColor).Color = Color.FromArgb(255, 0xEF, 0x53, 0x50);
            level.FindViewById<CheckBox>(Resource.Id.checkBoxLevelIsDisplayed).PerformClick();

            // All three edits land on the third level: percentage 40, the set colour, and the
            // checkbox tap turning display from on to off.
            Assert.Equal((40d, Color.FromArgb(255, 0xEF, 0x53, 0x50), false), (_drawing.Levels[2].Percentage, _drawing.Levels[2].Color.Value, _drawing.Levels[2].IsDisplayed));
            // Hiding a level also hides its line width control.
            Assert.Equal(ViewStates.Gone, level.FindViewById(Resource.Id.controlLevelLineWidth).Visibility);
            // One save per edit: percentage, colour and the display toggle make 3.
            Assert.Equal(3, _persistence.Saved.Count);
        }

        [Fact]
        public void OpacityColourAndMagnetRowsChangeTheDrawingAndSaveIt()
        {
            // Resolved from the app's container rather than a test double; this test checks no
            // navigation calls.
            var navigation = RootResolver.Instance.Resolve<INavigationService>();
            // The rows are in this order: 0 colour and opacity, 1 magnet spinner, 2 magnet three
            // buttons, 3 opacity slider, 4 line colour. The child indices below rely on that
            // order.
            var list = ShowRows(new ColorAndOpacityRowParameterViewModel(_colors, navigation, _drawing),
                new MagnetTypeSelectorParameterViewModel(_colors, _drawing), new MagnetTypeThreeButtonsParameterViewModel(_colors, _drawing),
                new SliderOpacityDrawingParameterViewModel(_colors, _drawing), new DrawingColorParameterViewModel(_colors, navigation, "Line", _drawing));
            var colorRow = list.GetChildAt(0);

            // Dragging the opacity slider to 50 leaves the drawing's alpha at 128 and moves the
            // colour row's own slider to 50, so both rows follow one opacity.
            list.GetChildAt(3).FindViewById<SeekBar>(Resource.Id.slider).Drag(50);
            Assert.Equal((128, 50), (_drawing.Color.A, colorRow.FindViewById<SeekBar>(Resource.Id.drawingSettingColorAndOpacityRowItemSlider).Progress));
            // Tapping the colour icon opens the row's strip of swatches.
            colorRow.FindViewById(Resource.Id.drawingSettingColorAndOpacityRowItemColorIconView).PerformClick();
            Assert.Equal(ViewStates.Visible, colorRow.FindViewById(Resource.Id.drawingSettingColorAndOpacityRowItemColorRow).Visibility);
            var swatches = colorRow.FindViewById<HorizontalItemsControl>(Resource.Id.drawingSettingColorAndOpacityRowItemHorizontalItemsControl).ItemsPanel;
            // Picking the seventh swatch changes only the colour channels and keeps the alpha of
            // 128 set by the slider.
            swatches.GetChildAt(6).FindViewById(Resource.Id.colorIconView).PerformClick();
            Assert.Equal(Color.FromArgb(128, 0xEF, 0x53, 0x50), _drawing.Color);
            // The separate line colour row shows the same colour, so it follows the drawing as
            // well.
            Assert.Equal(_drawing.Color, list.GetChildAt(4).FindViewById<ColorSelectionControl>(Resource.Id.controlSelectColor).Color);

            // Setting the spinner's text is how a pick in it is made here, and it sets the
            // memento's magnet type.
            list.GetChildAt(1).FindViewById<MaterialSpinner>(Resource.Id.spinner).Text = MobileStrings.MagnetTypeStrong;
            Assert.Equal(MagnetType.Strong, _drawing.Memento.MagnetType);
            var weak = list.GetChildAt(2).FindViewById<ImageView>(Resource.Id.drawingSettingMagnetTypeThreeButtonsItemWeakMagnetImageView);
            // The three-button row and the spinner follow each other: tapping weak selects that
            // button and rewrites the spinner's text.
            weak.PerformClick();
            Assert.Equal((MagnetType.Weak, true), (_drawing.Memento.MagnetType, weak.Selected));
            Assert.Equal(MobileStrings.MagnetTypeWeak, list.GetChildAt(1).FindViewById<MaterialSpinner>(Resource.Id.spinner).Text);
            // Four saves in total: the opacity drag, the swatch, the spinner pick and the weak
            // button.
            Assert.Equal(4, _persistence.Saved.Count);
        }

        [Fact]
        public void AnEmptyDrawingTextIsShownAsAnErrorAndNotSet()
        {
            // The setter callback writes into this local, so the test can see whether a new text
            // was set.
            string text = "Top";
            var field = ShowRows(new TextParameterViewModel(text, 20, t => text = t)).GetChildAt(0)
                .FindViewById<TextInputLayout>(Resource.Id.text_input_layout_parameter);

            // Whitespace alone counts as empty: the field shows the error and the local stays Top.
            field.EditText.Text = " ";

            Assert.Equal((MobileStrings.DrawingTextIsEmpty, "Top"), (field.Error, text));
        }
    }
}
