using System.Collections.Generic;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// The margin call alert: push and e-mail switches, and the margin level at which it is sent,
    /// picked from the broker's default levels.
    /// </summary>
    public class MarginCallEmailAlertViewModel : EmailAlertViewModel
    {
        #region Construction

        public MarginCallEmailAlertViewModel(string title, bool isPushNotificationsEnabled, bool isEmailNotificationsEnabled, bool isEmailAllowed,
            IReadOnlyList<MarginLevel> defaultMarginLevels, MarginLevel selectedMarginLevel)
            : base(title, isPushNotificationsEnabled, isEmailNotificationsEnabled, isEmailAllowed)
        {
            DefaultMarginLevels = defaultMarginLevels;
            _selectedMarginLevel = selectedMarginLevel;
        }

        #endregion

        #region Properties

        public IReadOnlyList<MarginLevel> DefaultMarginLevels { get; }

        public MarginLevel SelectedMarginLevel
        {
            get => _selectedMarginLevel;
            set => SetProperty(ref _selectedMarginLevel, value);
        }

        #endregion

        #region Fields

        private MarginLevel _selectedMarginLevel;

        #endregion
    }
}
