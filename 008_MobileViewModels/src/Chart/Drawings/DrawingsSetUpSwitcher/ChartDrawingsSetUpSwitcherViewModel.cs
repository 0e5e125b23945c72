/*
 * Backs a dialog with two options by holding one boolean, which also selects the description text.
 * The two option commands only change that boolean. The submit command passes the final value to
 * the creator's callback and then asks the navigation service to close this view model. Only
 * Submit calls the callback, so leaving the dialog any other way leaves the caller's setting as it
 * was.
 */
using System;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher
{
    /// <summary>
    /// Starts from the opener's choice; the two options only change the choice, and Submit hands
    /// it back to the opener and closes the dialog.
    /// </summary>
    public sealed class ChartDrawingsSetUpSwitcherViewModel : ViewModel, IChartDrawingsSetUpSwitcherViewModel
    {
        #region Fields

        private readonly INavigationService _navigationService;
        private readonly Action<bool> _submit;
        private bool _isDrawingShapeSelected;

        #endregion

        #region Constructors

        public ChartDrawingsSetUpSwitcherViewModel(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, INavigationService navigationService, bool isDrawingShapeSelected, Action<bool> submit)
        {
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            _navigationService = navigationService;
            _isDrawingShapeSelected = isDrawingShapeSelected;
            _submit = submit;
            // The commands set the choice instead of toggling it, so tapping the option already
            // chosen changes nothing.
            DrawingShapeCommand = new MobileRelayCommand(() => IsDrawingShapeSelected = true, null, true);
            DefaultShapeCommand = new MobileRelayCommand(() => IsDrawingShapeSelected = false, null, true);
            SubmitCommand = new MobileRelayCommand(Submit, null, true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The class name serves as the screen identifier, so renaming the class changes the
        /// identifier.
        /// </summary>
        public string AnalyticScreenId => nameof(ChartDrawingsSetUpSwitcherViewModel);

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        /// <summary>
        /// Derived on every read and has no field of its own; the IsDrawingShapeSelected setter
        /// raises its change.
        /// </summary>
        public string DescriptionText => IsDrawingShapeSelected ? MobileStrings.DrawingShapeSetUpDescription : MobileStrings.DefaultShapeSetUpDescription;

        public bool IsDrawingShapeSelected
        {
            get => _isDrawingShapeSelected;
            private set
            {
                if (SetProperty(ref _isDrawingShapeSelected, value))
                {
                    // Raised only on a real change, because the description depends on the choice.
                    RaisePropertyChanged(nameof(DescriptionText));
                }
            }
        }

        public IMobileCommand DrawingShapeCommand { get; }

        public IMobileCommand DefaultShapeCommand { get; }

        public IMobileCommand SubmitCommand { get; }

        #endregion

        private void Submit()
        {
            // The callback runs before the close, so the opener already has the choice when the
            // dialog goes away.
            _submit(IsDrawingShapeSelected);
            _navigationService.Close(this);
        }

        public void Dispose()
        {
            // All three commands are created in the constructor and are released here.
            DrawingShapeCommand.Dispose();
            DefaultShapeCommand.Dispose();
            SubmitCommand.Dispose();
        }
    }
}
