using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Kyc.Properties
{
    /// <summary>
    /// A profile value shown with its title and not edited here.
    /// </summary>
    public sealed class ValuePropertyViewModel : ViewModel
    {
        public ValuePropertyViewModel(string title, string value)
        {
            Title = title;
            Value = value;
        }

        public string Title { get; }

        public string Value { get; }
    }
}
