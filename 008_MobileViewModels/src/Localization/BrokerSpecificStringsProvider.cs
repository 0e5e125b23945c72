using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// The app's own wording, read anew on each call so that it follows the current language.
    /// </summary>
    [Export(typeof(IBrokerSpecificStringsProvider))]
    public sealed class BrokerSpecificStringsProvider : IBrokerSpecificStringsProvider
    {
        public string BalanceLine_GrossPnL => MobileStrings.BalanceLine_GrossPnL;

        public string PipsInPlural => MobileStrings.Pips;
    }
}
