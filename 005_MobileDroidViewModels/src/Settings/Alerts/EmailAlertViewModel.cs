namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// An alert sent by push and by e-mail, each with its own switch. The e-mail switch can be
    /// changed only when the alert allows e-mail (e.g. the e-mail address is confirmed) and the row
    /// is enabled.
    /// </summary>
    public class EmailAlertViewModel : EmailStatementSettingViewModel
    {
        #region Construction

        public EmailAlertViewModel(string title, bool isPushNotificationsEnabled, bool isEmailNotificationsEnabled, bool isEmailAllowed)
            : base(title, isEmailNotificationsEnabled)
        {
            _isPushNotificationsEnabled = isPushNotificationsEnabled;
            _isEmailAllowed = isEmailAllowed;
        }

        #endregion

        #region Properties

        public bool IsPushNotificationsEnabled
        {
            get => _isPushNotificationsEnabled;
            set => SetProperty(ref _isPushNotificationsEnabled, value);
        }

        public bool IsEmailNotificationsEnabledChangeable => _isEmailAllowed && IsEnabled;

        #endregion

        #region Methods

        protected override void OnIsEnabledChanged()
        {
            RaisePropertyChanged(nameof(IsEmailNotificationsEnabledChangeable));
        }

        #endregion

        #region Fields

        private readonly bool _isEmailAllowed;
        private bool _isPushNotificationsEnabled;

        #endregion
    }
}
