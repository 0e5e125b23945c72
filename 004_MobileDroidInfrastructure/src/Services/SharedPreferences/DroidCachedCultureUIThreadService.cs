/*
 * Keeps the app culture on the UI thread and persists it in platform settings so it is available
 * at the next start. The constructor reads the saved name and applies it if one exists;
 * UpdateCulture saves a new name and applies it. Applying sets the right-to-left flag from the
 * culture's text info, the language code, whether the phone culture differs, and HasValue.
 */
using System.Globalization;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    public class DroidCachedCultureUIThreadService : IDroidCachedCultureUIThreadService
    {
        private readonly IPhoneCultureService _phoneCultureService;
        private readonly IPlatformSpecificSettingsStorage _platformSpecificSettingsStorage;

        private string _currentCultureName;

        public DroidCachedCultureUIThreadService(
            IPhoneCultureService phoneCultureService,
            IPlatformSpecificSettingsStorage platformSpecificSettingsStorage)
        {
            ThreadAssert.IsUI();

            _phoneCultureService = phoneCultureService;
            _platformSpecificSettingsStorage = platformSpecificSettingsStorage;

            ReadValueFromStorage();
        }

        public bool IsPhoneCultureDiffersFromAppCulture { get; private set; }

        public void UpdateCulture(string cultureName)
        {
            _currentCultureName = cultureName;

            // The name is saved before it is applied, so the stored name is updated even if
            // ApplyCulture throws.
            _platformSpecificSettingsStorage.SetString("current.culture.droid.ui.thread.cache", cultureName);

            ApplyCulture(cultureName);
        }

        private void ReadValueFromStorage()
        {
            _currentCultureName = _platformSpecificSettingsStorage.GetString("current.culture.droid.ui.thread.cache");

            // With no saved name nothing is applied, so HasValue stays false and the other
            // properties keep their defaults.
            if (_currentCultureName == null)
            {
                return;
            }

            ApplyCulture(_currentCultureName);
        }

        private void ApplyCulture(string currentCultureName)
        {
            // new CultureInfo throws CultureNotFoundException for a name it does not recognize,
            // which leaves HasValue unchanged.
            IsRightToLeftLayout = new CultureInfo(currentCultureName).TextInfo.IsRightToLeft;
            LanguageCode = currentCultureName;
            IsPhoneCultureDiffersFromAppCulture = _phoneCultureService.CheckIfAppHasDifferentLanguageInUIThread(LanguageCode);
            HasValue = true;
        }

        public bool IsRightToLeftLayout { get; private set; }

        public string LanguageCode { get; private set; }

        public bool HasValue { get; private set; }
    }
}
