namespace Core.Framework.Extension.Application.Configuration
{
    /// <summary>
    /// Whether a build shows the tools and features meant for developers and testers.
    /// </summary>
    public interface IShowDevelopmentFeatures
    {
        bool ShowTestTools { get; }

        bool ShowDevelopmentFeatures { get; }
    }
}
