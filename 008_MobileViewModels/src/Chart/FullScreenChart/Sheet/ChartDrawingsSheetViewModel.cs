/*
 * Backs the drawings sheet. The group commands change which category is shown, and every add
 * command asks the drawing repository to create a drawing of one domain type under the current
 * symbol's name, passing true as the last argument for every type. All commands are built once in
 * the constructor through two small factory methods, so each keeps its group or type for the view
 * model's life. Commands that share a domain type make identical repository calls, so this class
 * does not tell them apart.
 */
using Common.Domain.Drawings;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Symbol;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Each add command starts placing a drawing of its type on the chart's symbol: the
    /// repository holds it as a prototype until the chart places it. The domain knows one beam for
    /// the trend line, ray and arrow line, and one pitchfork for its three kinds.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(IChartDrawingsSheetViewModel))]
    public sealed class ChartDrawingsSheetViewModel : ViewModel, IChartDrawingsSheetViewModel
    {
        #region Fields

        private readonly IMainThreadDrawingRepository _drawingRepository;
        /// <summary>
        /// The symbol's name is read when a command runs, not when the command is built, so a later
        /// name is the one used.
        /// </summary>
        private readonly IThreadSafeChartSymbol _symbol;
        /// <summary>
        /// Holds the enum's default value until a group command runs.
        /// </summary>
        private SelectedDrawingGroup _selectedDrawingGroup;

        #endregion

        #region Constructors

        public ChartDrawingsSheetViewModel(IThreadSafeChartSymbol symbol, IMainThreadDrawingRepository drawingRepository, IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            _symbol = symbol;
            _drawingRepository = drawingRepository;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;

            // Each group command assigns a fixed value, and picking the group already shown raises
            // nothing because SetProperty sees no change.
            SelectLinesGroupCommand = Select(SelectedDrawingGroup.Lines);
            SelectPriceAdvisorsGroupCommand = Select(SelectedDrawingGroup.PriceAdvisors);
            SelectFiguresGroupCommand = Select(SelectedDrawingGroup.Figures);
            SelectFibonacciGroupCommand = Select(SelectedDrawingGroup.Fibonacci);
            // The icons command selects SelectedDrawingGroup.Shapes, so a view that checks for the
            // icons group must test for Shapes.
            SelectIconsGroupCommand = Select(SelectedDrawingGroup.Shapes);

            AddHorizontalLineCommand = Add(DrawingType.HorizontalLine);
            AddVerticalLineCommand = Add(DrawingType.VerticalLine);
            AddTrendLineCommand = Add(DrawingType.Beam);
            AddRayCommand = Add(DrawingType.Beam);
            AddArrowLineCommand = Add(DrawingType.Beam);
            AddFibonacciRetracementCommand = Add(DrawingType.FibonacciRetracement);
            AddFibonacciExpansionCommand = Add(DrawingType.FibonacciExpansion);
            AddEquidistantPriceChannelCommand = Add(DrawingType.EquidistantPriceChannel);
            AddRectangleCommand = Add(DrawingType.Rectangle);
            AddTextCommand = Add(DrawingType.Text);
            AddEllipseCommand = Add(DrawingType.Ellipse);
            AddTriangleCommand = Add(DrawingType.Triangle);
            AddPitchforkAndrewsCommand = Add(DrawingType.Pitchfork);
            AddPitchforkSchiffCommand = Add(DrawingType.Pitchfork);
            AddPitchforkModifiedSchiffCommand = Add(DrawingType.Pitchfork);
            AddFibonacciArcCommand = Add(DrawingType.FibonacciArc);
            AddFibonacciTimezonesCommand = Add(DrawingType.FibonacciTimezones);
            AddFibonacciFanCommand = Add(DrawingType.FibonacciFan);
        }

        #endregion

        #region Properties

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public SelectedDrawingGroup SelectedDrawingGroup
        {
            get => _selectedDrawingGroup;
            private set => SetProperty(ref _selectedDrawingGroup, value);
        }

        public IMobileCommand SelectLinesGroupCommand { get; }
        public IMobileCommand SelectPriceAdvisorsGroupCommand { get; }
        public IMobileCommand SelectFiguresGroupCommand { get; }
        public IMobileCommand SelectFibonacciGroupCommand { get; }
        public IMobileCommand SelectIconsGroupCommand { get; }

        public IMobileCommand AddHorizontalLineCommand { get; }
        public IMobileCommand AddVerticalLineCommand { get; }
        public IMobileCommand AddTrendLineCommand { get; }
        public IMobileCommand AddRayCommand { get; }
        public IMobileCommand AddFibonacciRetracementCommand { get; }
        public IMobileCommand AddFibonacciExpansionCommand { get; }
        public IMobileCommand AddEquidistantPriceChannelCommand { get; }
        public IMobileCommand AddRectangleCommand { get; }
        public IMobileCommand AddTextCommand { get; }
        public IMobileCommand AddEllipseCommand { get; }
        public IMobileCommand AddArrowLineCommand { get; }
        public IMobileCommand AddTriangleCommand { get; }
        public IMobileCommand AddPitchforkAndrewsCommand { get; }
        public IMobileCommand AddPitchforkSchiffCommand { get; }
        public IMobileCommand AddPitchforkModifiedSchiffCommand { get; }
        public IMobileCommand AddFibonacciArcCommand { get; }
        public IMobileCommand AddFibonacciTimezonesCommand { get; }
        public IMobileCommand AddFibonacciFanCommand { get; }

        #endregion

        #region Private Methods

        /// <summary>
        /// The lambda captures the group parameter, so each command keeps its own value.
        /// </summary>
        private IMobileCommand Select(SelectedDrawingGroup group) => new MobileRelayCommand(() => SelectedDrawingGroup = group, null, true);

        /// <summary>
        /// Each call builds a separate command, and the repository receives the symbol's name as it
        /// is at the moment of the tap.
        /// </summary>
        private IMobileCommand Add(DrawingType drawingType) => new MobileRelayCommand(() => _drawingRepository.AddDrawing(_symbol.Name, drawingType, true), null, true);

        #endregion
    }
}
