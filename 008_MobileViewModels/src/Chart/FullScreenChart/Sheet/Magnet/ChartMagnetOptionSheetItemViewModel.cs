/*
 * Presents the default magnet type as a sheet item whose click command moves it to the next type.
 * The value lives in the injected IChartDefaultMagnetTypeProvider, not in this class.
 * CurrentMagnetType reads through to the provider on every get, so this class raises the change
 * itself after each write.
 */
using Common.Domain.Drawings.Magnet;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet
{
    /// <summary>
    /// Goes round None, Weak and Strong; the type chosen is the one new drawings start with.
    /// </summary>
    [Export(typeof(IChartMagnetOptionSheetItemViewModel))]
    public sealed class ChartMagnetOptionSheetItemViewModel : ViewModel, IChartMagnetOptionSheetItemViewModel
    {
        #region Fields

        private readonly IChartDefaultMagnetTypeProvider _chartDefaultMagnetTypeProvider;

        #endregion

        #region Construction

        public ChartMagnetOptionSheetItemViewModel(IChartDefaultMagnetTypeProvider chartDefaultMagnetTypeProvider,
                                                   IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                                   IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _chartDefaultMagnetTypeProvider = chartDefaultMagnetTypeProvider;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            ClickCommand = mobileRelayCommandFactory.Create(OnClick, () => true, true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads the provider's value each time it is accessed.
        /// </summary>
        public MagnetType CurrentMagnetType => _chartDefaultMagnetTypeProvider.MagnetType;

        public IMobileCommand ClickCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion

        #region Private Methods

        private void OnClick()
        {
            // The next type is the underlying integer value plus one, modulo 3. Example: 0 becomes
            // 1, 1 becomes 2, and 2 becomes 3 % 3 = 0, so the types cycle.
            _chartDefaultMagnetTypeProvider.MagnetType = (MagnetType)(((int)CurrentMagnetType + 1) % 3);
            // CurrentMagnetType has no setter and raises nothing of its own, so without this call
            // the view would keep showing the old type. A change made to the provider elsewhere
            // raises nothing here.
            RaisePropertyChanged(nameof(CurrentMagnetType));
        }

        #endregion
    }
}
