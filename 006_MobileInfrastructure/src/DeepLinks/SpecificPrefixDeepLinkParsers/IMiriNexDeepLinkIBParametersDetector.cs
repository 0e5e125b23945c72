namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    /// <summary>
    /// Finds the introducing broker's parameters in the app's own deep links.
    /// </summary>
    public interface IMiriNexDeepLinkIBParametersDetector
    {
    }
}
