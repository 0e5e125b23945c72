using Common.Domain.Application.Events;
using Common.Domain.Localization;
using Core.Framework.Extension.Threading;
using Java.Util;

namespace Mobile.Droid.Infrastructure.Localization
{
    /// <summary>
    /// The app's texts follow the phone's language: the current culture is the device's locale. No
    /// language choice of the user is in the app, so nothing raises the change event yet.
    /// </summary>
    public class DroidCurrentCultureService : ICurrentCultureService
    {
        public IEvent<ICurrentCultureChangedListener> CurrentCultureChangedEvent { get; } =
            new Event<ICurrentCultureChangedListener>(ThreadKind.Main, true);

        public string GetCurrentCultureName()
        {
            return Locale.Default.ToLanguageTag();
        }
    }
}
