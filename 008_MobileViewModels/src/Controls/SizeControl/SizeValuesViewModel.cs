using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// The size typed into an order ticket, under the symbol's volume rules: a size below its
    /// minimum volume is reported under <c>nameof(Value)</c>. The presets are one, ten, a hundred
    /// ... volume steps; those below the minimum volume are offered disabled. Without a symbol the
    /// rules are one unit at least, in whole units.
    /// </summary>
    [Export(typeof(ISizeValuesViewModel))]
    public sealed class SizeValuesViewModel : ViewModel, ISizeValuesViewModel
    {
        private const int PresetsCount = 5;

        private readonly decimal _minVolume;
        private decimal? _value;

        public SizeValuesViewModel(ISymbol symbol = null)
        {
            _minVolume = symbol?.MinVolume ?? 1m;
            var step = symbol?.StepVolume ?? 1m;
            IReadOnlyList<IPredefinedSizeValueViewModel> presets = Enumerable.Range(0, PresetsCount)
                .Select(power => new PredefinedSizeValueViewModel(step * (decimal)System.Math.Pow(10, power), _minVolume)).ToArray();
            PredefinedValues = new ThreadSafeValueSourceViewModel<IReadOnlyList<IPredefinedSizeValueViewModel>>(
                new ConstantValueSource<IReadOnlyList<IPredefinedSizeValueViewModel>>(presets));
        }

        #region Properties

        public decimal? Value
        {
            get => _value;
            set
            {
                if (!SetProperty(ref _value, value))
                {
                    return;
                }

                Errors[nameof(Value)] = value < _minVolume ? string.Format(MobileStrings.TheAmountMustBeEqualOrGreaterThan_0_, _minVolume) : null;
                RaisePropertyChanged(nameof(Errors));
            }
        }

        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string> { { nameof(Value), null } };

        public IThreadSafeValueSourceViewModel<IReadOnlyList<IPredefinedSizeValueViewModel>> PredefinedValues { get; }

        #endregion

        private sealed class PredefinedSizeValueViewModel : IPredefinedSizeValueViewModel
        {
            public PredefinedSizeValueViewModel(decimal value, decimal minVolume)
            {
                DisplayValue = value;
                IsDisabled = value < minVolume;
            }

            public decimal DisplayValue { get; }

            public bool IsDisabled { get; }
        }
    }
}
