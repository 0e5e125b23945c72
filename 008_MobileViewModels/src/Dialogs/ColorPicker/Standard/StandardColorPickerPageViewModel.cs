using System;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard
{
    /// <summary>
    /// Apply hands the selected colour, if any, to the opener and closes. Cancel closes without a colour; the switch closes and lets the opener show the
    /// custom picker.
    /// </summary>
    public sealed class StandardColorPickerPageViewModel : ViewModel, IStandardColorPickerPageViewModel
    {
        #region Fields

        private readonly Action<Color> _apply;
        private readonly INavigationService _navigationService;
        private readonly Action _switchToCustom;

        #endregion

        public StandardColorPickerPageViewModel(INavigationService navigationService, Color currentColor, Action<Color> apply, Action switchToCustom)
        {
            _navigationService = navigationService;
            _apply = apply;
            _switchToCustom = switchToCustom;
            StandardColorPickerViewModel = new StandardColorPickerViewModel(currentColor);
            ApplyCommand = new MobileRelayCommand(Apply, null, true);
            CancelCommand = new MobileRelayCommand(() => _navigationService.Close(this), null, true);
            SwitchToCustomColorPickerCommand = new MobileRelayCommand(SwitchToCustom, null, true);
        }

        #region Properties

        public string AnalyticScreenId => nameof(StandardColorPickerPageViewModel);

        public StandardColorPickerViewModel StandardColorPickerViewModel { get; }

        public IMobileCommand SwitchToCustomColorPickerCommand { get; }

        public IMobileCommand CancelCommand { get; }

        public IMobileCommand ApplyCommand { get; }

        #endregion

        private void Apply()
        {
            var selectedColor = StandardColorPickerViewModel.SelectedColor;
            if (selectedColor != null)
            {
                _apply(selectedColor.Color);
            }

            _navigationService.Close(this);
        }

        private void SwitchToCustom()
        {
            _navigationService.Close(this);
            _switchToCustom();
        }

        public void Dispose()
        {
            ApplyCommand.Dispose();
            CancelCommand.Dispose();
            SwitchToCustomColorPickerCommand.Dispose();
        }
    }
}
