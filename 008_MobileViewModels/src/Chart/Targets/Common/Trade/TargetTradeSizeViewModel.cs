using System;
using System.Collections.Generic;
using Common.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    /// <summary>
    /// The volume typed in the signal's trade form. A volume that is empty or not above zero is
    /// reported under <c>nameof(Value)</c>; no preset sizes are offered.
    /// </summary>
    public sealed class TargetTradeSizeViewModel : ViewModel, ISizeViewModelWithDescription, ISizeViewModel, ISizeValuesViewModel
    {
        #region Fields

        private readonly Action _valueChanged;
        private decimal? _value;

        #endregion

        /// <param name="valueChanged">Called after each new volume, so that the trade buttons follow it.</param>
        public TargetTradeSizeViewModel(bool tradeInLots, Action valueChanged)
        {
            _valueChanged = valueChanged;
            SizeKindDescription = tradeInLots ? MobileStrings.Lots : null;
            Errors[nameof(Value)] = null;
        }

        #region Properties

        public ISizeViewModel SizeViewModel => this;

        public string SizeName => MobileStrings.Volume;

        public string SizeKindDescription { get; }

        public bool IsLimitedRiskAccount => false;

        public ISizeValuesViewModel SizeValuesViewModel => this;

        public decimal? Value
        {
            get => _value;
            set
            {
                SetProperty(ref _value, value);
                Errors[nameof(Value)] = value > 0 ? null : MobileStrings.VolumeMustBeAboveZero;
                RaisePropertyChanged(nameof(Errors));
                _valueChanged();
            }
        }

        /// <summary>
        /// True when a volume above zero is typed.
        /// </summary>
        public bool IsValid => _value > 0;

        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string>();

        public IThreadSafeValueSourceViewModel<IReadOnlyList<IPredefinedSizeValueViewModel>> PredefinedValues { get; } =
            new ThreadSafeValueSourceViewModel<IReadOnlyList<IPredefinedSizeValueViewModel>>(
                new ConstantValueSource<IReadOnlyList<IPredefinedSizeValueViewModel>>(Array.Empty<IPredefinedSizeValueViewModel>()));

        #endregion
    }
}
