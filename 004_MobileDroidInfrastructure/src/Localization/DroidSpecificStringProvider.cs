/*
 * Supplies the Android wording for the add-or-remove-symbols label from the shared localized
 * string resources.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.Infrastructure.Localization
{
    public class DroidSpecificStringProvider : IPlatformSpecificStringProvider
    {
        public string AddOrRemoveSymbols => MobileStrings.Droid_AddOrRemoveSymbols;
    }
}
