using System;
using System.Collections.Generic;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// The size typed into an order ticket. A size below one unit is reported under
    /// <c>nameof(Value)</c>. The symbol's preset sizes come with its volume rules from the trading
    /// server, which this build does not receive yet, so none are offered.
    /// </summary>
    [Export(typeof(ISizeValuesViewModel))]
    public sealed class SizeValuesViewModel : ViewModel, ISizeValuesViewModel
    {
        private const decimal MinVolume = 1m;

        private decimal? _value;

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

                Errors[nameof(Value)] = value < MinVolume ? string.Format(MobileStrings.TheAmountMustBeEqualOrGreaterThan_0_, MinVolume) : null;
                RaisePropertyChanged(nameof(Errors));
            }
        }

        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string> { { nameof(Value), null } };

        public IThreadSafeValueSourceViewModel<IReadOnlyList<IPredefinedSizeValueViewModel>> PredefinedValues { get; } =
            new ThreadSafeValueSourceViewModel<IReadOnlyList<IPredefinedSizeValueViewModel>>(
                new ConstantValueSource<IReadOnlyList<IPredefinedSizeValueViewModel>>(Array.Empty<IPredefinedSizeValueViewModel>()));

        #endregion
    }
}
