/*
 * Holds the two tab pages of the chart options sheet in a UI-thread collection and tracks which
 * one is shown. The injected pages take fixed positions, page1 at index 0 and page2 at index 1.
 * SelectedPage starts on page1.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Two pages, drawn elements first; the sheet opens on the first.
    /// </summary>
    [Export(typeof(IChartOptionsSheetViewModel))]
    public sealed class ChartOptionsSheetViewModel : ViewModel, IChartOptionsSheetViewModel
    {
        #region Fields

        private ITabViewModel _selectedPage;

        #endregion

        #region Construction

        public ChartOptionsSheetViewModel(IChartOptionsSheetPage1ViewModel page1,
                                          IChartOptionsSheetPage2ViewModel page2,
                                          IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            Pages = new UIThreadCollection<ITabViewModel> { page1, page2 };
            // Assigning the field directly skips SetProperty, so no PropertyChanged is raised
            // while the object is being built.
            _selectedPage = page1;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        #endregion

        #region Properties

        public IUIThreadCollection<ITabViewModel> Pages { get; }

        public ITabViewModel SelectedPage
        {
            get => _selectedPage;
            // The value is not checked against Pages, so null or a page outside the collection is
            // accepted as is.
            set => SetProperty(ref _selectedPage, value);
        }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion
    }
}
