/*
 * Keeps a decimal pips value for a settings screen and passes each real change to the callback its
 * creator supplies. The bounds and digit count are only stored and exposed for binding: the setter
 * neither clamps nor rounds, so a value outside MinValue and MaxValue still reaches the callback.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// A distance in pips, between <see cref="MinValue"/> and <see cref="MaxValue"/>; each new
    /// value is handed to its owner.
    /// </summary>
    public sealed class PipsParameterViewModel : ViewModel, IParameterViewModel
    {
        #region Fields

        private readonly Action<decimal> _setValue;
        private decimal _value;

        #endregion

        public PipsParameterViewModel(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, string name, decimal value, decimal minValue, decimal maxValue, int maxDigitsAfterDot, Action<decimal> setValue)
        {
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            Name = name;
            // The initial value goes straight into the field, so building the view model never
            // calls the callback.
            _value = value;
            MinValue = minValue;
            MaxValue = maxValue;
            MaxDigitsAfterDot = maxDigitsAfterDot;
            _setValue = setValue;
        }

        #region Properties

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public string Name { get; }

        public decimal MinValue { get; }

        public decimal MaxValue { get; }

        public int MaxDigitsAfterDot { get; }

        public decimal Value
        {
            get => _value;
            set
            {
                // The callback runs only when SetProperty reports a change, so setting the same
                // number twice notifies the owner once.
                if (SetProperty(ref _value, value))
                {
                    _setValue(_value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Nothing to release, since this class makes no subscriptions and owns no commands.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
