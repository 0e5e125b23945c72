using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// The detail screen of a trading signal: its story.
    /// </summary>
    public sealed class TargetDetailsViewModel : ViewModel
    {
        public TargetDetailsViewModel(string title, string summary)
        {
            Title = title;
            Summary = summary;
        }

        public string Title { get; }

        public string Summary { get; }
    }
}
