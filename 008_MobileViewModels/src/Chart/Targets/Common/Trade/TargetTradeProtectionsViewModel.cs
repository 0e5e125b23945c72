using Common.Domain.ValueSources;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    /// <summary>
    /// The stop loss and take profit that the signal proposes, each sent with the trade while its
    /// switch is on; a level the signal does not give cannot be switched on.
    /// </summary>
    public sealed class TargetTradeProtectionsViewModel : ViewModel
    {
        #region Fields

        private readonly ITargetTradingDataProvider _dataProvider;
        private bool _isStopLossChecked;
        private bool _isTakeProfitChecked;
        private bool _isGuaranteedStopLossChecked;

        #endregion

        public TargetTradeProtectionsViewModel(ITargetTradingDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
            _isStopLossChecked = IsStopLossSwitchEnabled;
            _isTakeProfitChecked = IsTakeProfitSwitchEnabled;
        }

        #region Properties

        public bool IsStopLossChecked
        {
            get => _isStopLossChecked;
            set => SetProperty(ref _isStopLossChecked, value && IsStopLossSwitchEnabled);
        }

        public bool IsTakeProfitChecked
        {
            get => _isTakeProfitChecked;
            set => SetProperty(ref _isTakeProfitChecked, value && IsTakeProfitSwitchEnabled);
        }

        public bool IsGuaranteedStopLossChecked
        {
            get => _isGuaranteedStopLossChecked;
            set
            {
                SetProperty(ref _isGuaranteedStopLossChecked, value);
                RaisePropertyChanged(nameof(IsGuaranteedStopLossSubtitleVisible));
            }
        }

        public bool IsStopLossSwitchEnabled => _dataProvider.StopLossPrice != null;

        public bool IsTakeProfitSwitchEnabled => _dataProvider.TakeProfitPrice != null;

        /// <summary>
        /// The broker's guaranteed stop loss offer comes from the trading server, which does not
        /// tell it yet: the row stays hidden.
        /// </summary>
        public IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; } =
            new ThreadSafeValueSourceViewModel<GuaranteedStopLossState>(new ConstantValueSource<GuaranteedStopLossState>(GuaranteedStopLossState.None));

        public string StopLossTitle => MobileStrings.StopLoss;

        public string TakeProfitTitle => MobileStrings.TakeProfit;

        public string StopLossSubtitle => _dataProvider.StopLossPrice?.ToString();

        public string TakeProfitSubtitle => _dataProvider.TakeProfitPrice?.ToString();

        public string GuaranteedStopLossSubtitle => StopLossSubtitle;

        public bool IsGuaranteedStopLossSubtitleVisible => IsGuaranteedStopLossChecked;

        /// <summary>
        /// The levels go out as the signal gives them; none is corrected, so no warning is shown.
        /// </summary>
        public bool IsCorrectedStopLoss => false;

        public bool IsCorrectedTakeProfit => false;

        public IMobileCommand StopLossWarningCommand => null;

        public IMobileCommand TakeProfitWarningCommand => null;

        /// <summary>
        /// The stop loss to send with the trade; null while switched off.
        /// </summary>
        public decimal? StopLoss => IsStopLossChecked ? _dataProvider.StopLossPrice : null;

        public decimal? TakeProfit => IsTakeProfitChecked ? _dataProvider.TakeProfitPrice : null;

        #endregion
    }
}
