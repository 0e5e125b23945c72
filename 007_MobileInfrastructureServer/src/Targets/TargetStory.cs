/*
 * Holds the title and summary text of a signal's story, exactly as given.
 */
using Common.Domain.Trading.Signals.Common;

namespace Mobile.Infrastructure.Server.Targets
{
    public sealed class TargetStory : ITargetStory
    {
        public TargetStory(string title, string summary)
        {
            Title = title;
            Summary = summary;
        }

        public string Title { get; }

        public string Summary { get; }
    }
}
