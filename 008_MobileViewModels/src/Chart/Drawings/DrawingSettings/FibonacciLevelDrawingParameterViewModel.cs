/*
 * Editable row for one Fibonacci level. It binds IsDisplayed and Percentage to thread-safe fields
 * seeded from the level. Each field's change callback writes the new value back into the level
 * object, so edits made through the view model reach the level. Nothing here observes the level
 * for changes made elsewhere. Percentage is clamped to be non-negative before it is stored, and a
 * command flips IsDisplayed.
 */
using Common.Domain.Drawings.FibonacciRetracement.Levels;

using Core.Binding.Core;

using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public class FibonacciLevelDrawingParameterViewModel : ViewModel, IParameterViewModel
    {
        private readonly IMobileThreadSafeField<bool> _isDisplayed;
        private readonly IMobileThreadSafeField<double> _percentage;

        public FibonacciLevelDrawingParameterViewModel(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                                       IFibonacciLevel fibonacciLevel)
        {
            // The initial value is read once from the level. Later changes flow only from this
            // field into the level through the callback.
            _isDisplayed = MobileThreadSafeFields.CreateMutable(this,
                                                                fibonacciLevel.IsDisplayed,
                                                                newValue =>
                                                                {
                                                                    fibonacciLevel.IsDisplayed = newValue;
                                                                });
            _percentage = MobileThreadSafeFields.CreateMutable(this,
                                                               fibonacciLevel.Percentage,
                                                               newValue =>
                                                               {
                                                                   fibonacciLevel.Percentage = newValue;
                                                               });
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;

            // Toggling goes through the IsDisplayed setter, so the new value is written back to
            // the level like any other edit.
            ToggleIsDisplayedCommand = new MobileRelayCommand(
                action: () =>
                        {
                            IsDisplayed = !IsDisplayed;
                        },
                canExecute: null,
                canProcessOnUiThread: true);
        }
        
        public IMobileCommand ToggleIsDisplayedCommand { get; }

        public bool IsDisplayed
        {
            get => _isDisplayed.Get();
            set => _isDisplayed.Set(value, nameof(IsDisplayed));
        }

        public double Percentage
        {
            get => _percentage.Get();
            // The value is clamped before it is stored and written back. For example, -5 becomes
            // 0, while 0 and 61.8 pass unchanged. There is no upper bound, and NaN passes because
            // NaN < 0 is false.
            set => _percentage.Set(CutOff(value), nameof(Percentage));
        }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        private static double CutOff(double value)
        {
            // Only negatives are replaced; the comparison leaves every other value untouched.
            if (value < 0)
            {
                return 0;
            }
            return value;
        }

        /// <summary>
        /// Disposes both fields and the command this instance created itself.
        /// </summary>
        public void Dispose()
        {
            _percentage.Dispose();
            _isDisplayed.Dispose();
            ToggleIsDisplayedCommand.Dispose();
        }
    }
}
