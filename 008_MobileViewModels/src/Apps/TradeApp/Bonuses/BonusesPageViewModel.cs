/*
 * Turns the bonus figures that an IBonusesSource reports into display text for the balance line's
 * bonus page. Each property reads the source again on every get, so nothing is cached. The view
 * gets new values only because OnSourceChanged announces them after the source's Changed event.
 */
using System.Globalization;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>
    /// Shows the account's bonuses with two decimals and how much of them is converted.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IBonusesPageViewModel))]
    public sealed class BonusesPageViewModel : ViewModel, IBonusesPageViewModel
    {
        #region Construction

        public BonusesPageViewModel(IBonusesSource source)
        {
            _source = source;
            _source.Changed += OnSourceChanged;
        }

        #endregion

        #region Properties

        public string TotalBonus => _source.TotalBonus.ToString("N2", CultureInfo.CurrentCulture);

        public string ActiveBonus => _source.ActiveBonus.ToString("N2", CultureInfo.CurrentCulture);

        public string Converted => _source.Converted.ToString("N2", CultureInfo.CurrentCulture);

        /// <summary>
        /// With no bonus there is nothing to convert, so the ratio is 0 %.
        /// </summary>
        public string Ratio => (_source.TotalBonus == 0 ? 0 : _source.Converted / _source.TotalBonus).ToString("0.##%", CultureInfo.CurrentCulture);

        #endregion

        #region Methods

        /// <summary>
        /// One source event raises all four names, Ratio included, because Ratio is derived from
        /// two of the others. For example, Converted 25 and TotalBonus 200 give 0.125, which shows
        /// as 12.5%.
        /// </summary>
        private void OnSourceChanged()
        {
            RaisePropertyChanged(nameof(TotalBonus));
            RaisePropertyChanged(nameof(ActiveBonus));
            RaisePropertyChanged(nameof(Converted));
            RaisePropertyChanged(nameof(Ratio));
        }

        #endregion

        #region Fields

        private readonly IBonusesSource _source;

        #endregion
    }
}
