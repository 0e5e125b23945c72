/*
 * Holds one frame period with its selection flag and a click command supplied by the caller.
 * Nothing in this class runs the command or changes the flag on its own.
 */
using Common.Domain.Chart;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// A time frame of the sheet; what a tap does and what the highlight means is up to the sheet.
    /// </summary>
    public sealed class FavoriteChartFramePeriodViewModel : ViewModel, IFavoriteChartFramePeriodViewModel
    {
        #region Fields

        private bool _isSelected;

        #endregion

        #region Construction

        public FavoriteChartFramePeriodViewModel(ChartFramePeriod framePeriod, bool isSelected, IMobileCommand clickCommand,
                                                 IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            FramePeriod = framePeriod;
            _isSelected = isSelected;
            ClickCommand = clickCommand;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        #endregion

        #region Properties

        public ChartFramePeriod FramePeriod { get; }

        /// <summary>
        /// Computed as FramePeriod.ToString() on every read. It never raises a change, because
        /// FramePeriod is fixed at construction.
        /// </summary>
        public string Title => FramePeriod.ToString();

        public bool IsSelected
        {
            get => _isSelected;
            // Changes made after construction are raised through SetProperty; the constructor sets
            // the field and raises nothing.
            set => SetProperty(ref _isSelected, value);
        }

        public IMobileCommand ClickCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion
    }
}
