/*
 * Builds the drawings repository the way the app does, over a test persistence service that
 * records each save, and drives the chart's drawings sheet and Fibonacci levels sheet against it.
 * One test places a retracement through the sheet, going from prototype to placed drawing; the
 * others place it directly. Those tests change a level through its numeric control and check the
 * drawing's levels and the number of saves. Each test gets a fresh repository, activity and
 * persistence from the constructor.
 */
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Common.Domain.Drawings;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories.Collections.Joint;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.Settings;
using Mobile.Infrastructure.Drawings.FibonacciRetracement;
using Mobile.Tests.Domain;
using Mobile.Tests.Start;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.Symbol;
using Xunit;

namespace Mobile.Tests.Screens.Drawings
{
    public class DrawingScreensTests
    {
        /// <summary>
        /// Records every save so tests can count them; tests clear it after setup when only their
        /// own saves matter.
        /// </summary>
        private readonly TestPersistenceService _persistence = new TestPersistenceService();
        private readonly MainThreadDrawingRepository _repository;
        private readonly Activity _activity = new Activity();
        /// <summary>
        /// The sheets need colours to draw, and these come from a fake theme provider.
        /// </summary>
        private readonly IMainThreadChartColorsViewModel _colors =
            new MainThreadChartColorsViewModel(new FakeApplicationThemeForMainThreadProvider(), new ColorConfigurationProvider());

        public DrawingScreensTests()
        {
            ScreenHost.UseAppContainers();
            _ = new Application();
            _repository = Repository(_persistence);
            ScreenHost.Resume(_activity);
        }

        /// <summary>
        /// The drawings' repository as the app makes it, saving through <paramref name="persistence"/>:
        /// a new retracement takes the levels last edited, at first the default ones.
        /// </summary>
        internal static MainThreadDrawingRepository Repository(IPersistenceService persistence)
        {
            // One levels object is shared through the lazy chain, so every retracement the factory
            // makes reads the same last-edited levels; the lazies defer building until first use.
            var levels = new LastEditedFibonacciLevels(new Lazy<FibonacciLevelCollectionMemento>(() => new FibonacciLevelCollectionMemento()));
            var mementoFactory = new DrawingMementoFactory(new Lazy<IFibonacciRetracementMementoFactory>(() => new FibonacciRetracementMementoFactory(new Lazy<ILastEditedFibonacciLevels>(() => levels))));
            // The same memento factory serves the drawing factory, the repository and the
            // copy-settings service.
            return new MainThreadDrawingRepository(new AllDrawingsMemento(), new DrawingFactory(mementoFactory), mementoFactory,
                new CopyDrawingSettingsService(mementoFactory), new ChartDefaultMagnetTypeProvider(), new DrawingPlacementModeDetectionService(),
                persistence, new JointRepositoryItemsCollectionFactory());
        }

        /// <summary>
        /// Adds a EURUSD retracement and returns it; Single requires the repository to hold nothing
        /// else, so this must be called on an empty repository.
        /// </summary>
        internal static IMainThreadFibonacciRetracement PlaceRetracement(MainThreadDrawingRepository repository)
        {
            repository.AddDrawing("EURUSD", DrawingType.FibonacciRetracement, false);
            return (IMainThreadFibonacciRetracement)repository.Items.Single();
        }

        /// <summary>
        /// Shows the levels sheet for the drawing as the activity's content and returns the numeric
        /// control in the row at index level; rows are taken to match the drawing's levels by
        /// position.
        /// </summary>
        private MaterialIncrementableNumericControl ShowLevels(IMainThreadFibonacciRetracement drawing, int level)
        {
            var sheet = new FullScreenChartDrawingLevelsSheetView(_activity) { DataContext = new DrawingLevelsSheetViewModel(_colors, drawing) };
            _activity.SetContentView(sheet);
            var list = (ViewGroup)sheet.FindViewById(Resource.Id.decorated_recycler);
            return list.GetChildAt(level).FindViewById<MaterialIncrementableNumericControl>(Resource.Id.numeric_control);
        }

        [Fact]
        public void ChoosingTheRetracementInTheSheetPlacesItWithTheDefaultLevels()
        {
            var sheet = new ChartDrawingsSheetView(_activity) { DataContext = new ChartDrawingsSheetViewModel(new ThreadSafeChartSymbol { Name = "EURUSD" }, _repository, _colors) };
            _activity.SetContentView(sheet);

            // Opening the Fibonacci group shows its panel and hides the lines panel.
            sheet.FindViewById(Resource.Id.ch_fibonacci_group).PerformClick();
            Assert.Equal(ViewStates.Visible, sheet.FindViewById(Resource.Id.ch_fibonacci_panel).Visibility);
            Assert.Equal(ViewStates.Gone, sheet.FindViewById(Resource.Id.ch_lines_panel).Visibility);
            // Choosing the retracement adds only a prototype, which is not saved.
            sheet.FindViewById(Resource.Id.ch_fibonacci_retracement).PerformClick();

            var prototype = Assert.IsAssignableFrom<IMainThreadDrawingPrototype>(_repository.Items.Single());
            Assert.Empty(_persistence.Saved);
            // Creating from the prototype replaces it with a placed retracement on the sheet's
            // symbol, and that drawing is saved once.
            _repository.CreateDrawingFromPrototype(prototype.InstanceId);
            var placed = Assert.IsAssignableFrom<IMainThreadFibonacciRetracement>(_repository.Items.Single());
            Assert.Equal("EURUSD", placed.Memento.SymbolName);
            // 61.8 is one of the default levels.
            Assert.Contains(61.8, placed.Levels.Select(l => l.Percentage));
            Assert.Single(_persistence.Saved);
        }

        [Fact]
        public void EditingALevelRewritesTheDrawingsLevelsAndSavesThem()
        {
            var drawing = PlaceRetracement(_repository);
            var control = ShowLevels(drawing, 2);
            // Saves made while placing are cleared, so only the edits are counted.
            _persistence.Saved.Clear();

            control.Value = 40m;
            // Each value change rewrites and saves the levels, giving two saves, and the last
            // value wins.
            control.Value = 41.5m;

            Assert.Equal(41.5, drawing.Levels[2].Percentage);
            Assert.Equal(2, _persistence.Saved.Count);
        }

        [Fact]
        public void HoldingTheIncrementButtonKeepsRaisingTheLevel()
        {
            var increment = ShowLevels(PlaceRetracement(_repository), 2).FindViewById(Resource.Id.controlIncrementButton);
            _persistence.Saved.Clear();

            // Each trigger of the hold saves the raised level; one trigger alone would save once.
            increment.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0));
            // Polls until three or more saves are seen, showing the hold repeats; the button is
            // released afterwards either way.
            var held = StartTests.WaitFor(() => _persistence.Saved.Count >= 3 ? increment : null);
            increment.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 0, 0, 0));

            Assert.NotNull(held);
        }

        [Fact]
        public void ANegativeLevelIsCutOffAtZero()
        {
            var drawing = PlaceRetracement(_repository);

            // Level 1 is set below zero.
            ShowLevels(drawing, 1).Value = -5m;

            // The stored percentage is clamped at 0 rather than kept negative.
            Assert.Equal(0, drawing.Levels[1].Percentage);
        }
    }
}
