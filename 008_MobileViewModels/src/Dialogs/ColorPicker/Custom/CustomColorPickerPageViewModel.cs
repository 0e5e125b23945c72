/*
 * Drives the custom colour dialog, which holds the colour area, the recent colours and three
 * commands. The caller supplies two callbacks: one takes the chosen colour and one opens the
 * standard picker. Each command closes this dialog through the navigation service.
 */
using System;
using System.Collections.Generic;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Custom
{
    /// <summary>
    /// Apply hands the colour of the area to the caller; the switch closes this dialog and opens
    /// the standard one.
    /// </summary>
    public sealed class CustomColorPickerPageViewModel : ViewModel, ICustomColorPickerPageViewModel
    {
        #region Fields

        private readonly Action<Color> _apply;
        private readonly INavigationService _navigationService;
        private readonly Action _switchToStandard;

        #endregion

        public CustomColorPickerPageViewModel(INavigationService navigationService, Color currentColor, IReadOnlyList<Color> recentColors, Action<Color> apply, Action switchToStandard)
        {
            _navigationService = navigationService;
            _apply = apply;
            _switchToStandard = switchToStandard;
            CustomColorPickerViewModel = new CustomColorPickerViewModel(currentColor, recentColors);
            ApplyCommand = new MobileRelayCommand(Apply, null, true);
            CancelCommand = new MobileRelayCommand(() => _navigationService.Close(this), null, true);
            SwitchToStandardColorPickerCommand = new MobileRelayCommand(SwitchToStandard, null, true);
        }

        #region Properties

        public string AnalyticScreenId => nameof(CustomColorPickerPageViewModel);

        public CustomColorPickerViewModel CustomColorPickerViewModel { get; }

        public IMobileCommand SwitchToStandardColorPickerCommand { get; }

        public IMobileCommand CancelCommand { get; }

        public IMobileCommand ApplyCommand { get; }

        #endregion

        private void Apply()
        {
            // Reads the area's colour at the moment of the tap, so the last recent-colour pick
            // counts; the callback runs before the dialog closes.
            _apply(CustomColorPickerViewModel.ColorAreaViewModel.CurrentColor);
            _navigationService.Close(this);
        }

        private void SwitchToStandard()
        {
            // Closing first lets the callback open the standard picker after this dialog is gone.
            _navigationService.Close(this);
            _switchToStandard();
        }

        /// <summary>
        /// Only the three commands are released; the nested colour view models are not disposed
        /// here.
        /// </summary>
        public void Dispose()
        {
            ApplyCommand.Dispose();
            CancelCommand.Dispose();
            SwitchToStandardColorPickerCommand.Dispose();
        }
    }
}
