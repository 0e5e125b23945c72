using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    /// <summary>
    /// A text field of a profile form. A required field left blank shows its error once checked,
    /// until it is typed in again.
    /// </summary>
    public sealed class StringPropertyViewModel : ViewModel
    {
        #region Construction

        public StringPropertyViewModel(string title, string value, StringPropertyKind kind, bool isRequired)
        {
            Title = title;
            _value = value;
            Kind = kind;
            IsRequired = isRequired;
        }

        #endregion

        #region Properties

        public string Title { get; }

        public StringPropertyKind Kind { get; }

        public bool IsRequired { get; }

        public string Value
        {
            get => _value;
            set
            {
                if (SetProperty(ref _value, value))
                {
                    ErrorText = null;
                }
            }
        }

        /// <summary>
        /// Null while the field is valid or not checked yet.
        /// </summary>
        public string ErrorText
        {
            get => _errorText;
            private set => SetProperty(ref _errorText, value);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks the field and shows its error; true when it is valid.
        /// </summary>
        public bool Validate()
        {
            ErrorText = IsRequired && string.IsNullOrWhiteSpace(Value) ? MobileStrings.Kyc_FieldIsRequired : null;
            return ErrorText == null;
        }

        #endregion

        #region Fields

        private string _errorText;
        private string _value;

        #endregion
    }
}
