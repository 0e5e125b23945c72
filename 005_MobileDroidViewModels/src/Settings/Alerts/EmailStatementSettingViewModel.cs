using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// A notification setting sent by e-mail only, such as the statements: its title and whether
    /// it is on. While <see cref="IsEnabled"/> is false (e.g. while the settings are being sent)
    /// the switch keeps its value but cannot be changed.
    /// </summary>
    public class EmailStatementSettingViewModel : ViewModel
    {
        #region Construction

        public EmailStatementSettingViewModel(string title, bool isEmailNotificationsEnabled)
        {
            Title = title;
            _isEmailNotificationsEnabled = isEmailNotificationsEnabled;
        }

        #endregion

        #region Properties

        public string Title { get; }

        public bool IsEmailNotificationsEnabled
        {
            get => _isEmailNotificationsEnabled;
            set => SetProperty(ref _isEmailNotificationsEnabled, value);
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (SetProperty(ref _isEnabled, value))
                {
                    OnIsEnabledChanged();
                }
            }
        }

        #endregion

        #region Methods

        protected virtual void OnIsEnabledChanged()
        {
        }

        #endregion

        #region Fields

        private bool _isEmailNotificationsEnabled;
        private bool _isEnabled = true;

        #endregion
    }
}
