using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon.FluidOnBoardingItems
{
    /// <summary>
    /// An onboarding step whose action and closing are given by the ribbon that shows it.
    /// </summary>
    public sealed class FluidOnBoardingItemViewModel : ViewModel, IFluidOnBoardingItemViewModel
    {
        #region Construction

        /// <param name="execute">Takes the step; null when the item only informs.</param>
        /// <param name="hidden">Told when the user closes the item; null when it cannot be closed.</param>
        public FluidOnBoardingItemViewModel(string title, FluidOnBoardingItemColor color, string customColor, Action execute, Action<IFluidOnBoardingItemViewModel> hidden)
        {
            Title = title;
            Color = color;
            CustomColor = customColor;
            _execute = execute;
            _hidden = hidden;
            TryToExecuteOnBoardingCommand = new MobileRelayCommand(() => _execute(), () => !_isHidden && _execute != null, true);
            HideOnBoardingCommand = new MobileRelayCommand(Hide, () => !_isHidden && _hidden != null, true);
        }

        #endregion

        #region Properties

        public string Title { get; }

        public string CustomColor { get; }

        public FluidOnBoardingItemColor Color { get; }

        public bool IsCloseButtonVisible => _hidden != null;

        public bool IsNavigationArrowVisible => _execute != null;

        public IMobileCommand TryToExecuteOnBoardingCommand { get; }

        public IMobileCommand HideOnBoardingCommand { get; }

        #endregion

        #region Methods

        private void Hide()
        {
            _isHidden = true;
            TryToExecuteOnBoardingCommand.RaiseCanExecuteChanged();
            HideOnBoardingCommand.RaiseCanExecuteChanged();
            _hidden(this);
        }

        #endregion

        #region Fields

        private readonly Action _execute;
        private readonly Action<IFluidOnBoardingItemViewModel> _hidden;
        private bool _isHidden;

        #endregion
    }
}
