/*
 * Gives a Fibonacci retracement's levels a settings entry whose command pushes a levels list page
 * for the drawing. Dispose releases only that command.
 */
using Core.Binding.Core;
using Common.Domain.Drawings.FibonacciRetracement;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    public sealed class DrawingLevelsParameterViewModel : ViewModel, IDrawingLevelsParameterViewModel
    {
        public DrawingLevelsParameterViewModel(INavigationService navigationService, IMainThreadFibonacciRetracement drawing)
        {
            // A new list view model is built on each tap, so every page starts from the drawing's
            // current levels.
            ClickCommand = new MobileRelayCommand(() => navigationService.Push(new DrawingLevelsListViewModel(drawing)), null, true);
        }

        public IMobileCommand ClickCommand { get; }

        public void Dispose()
        {
            ClickCommand.Dispose();
        }
    }
}
