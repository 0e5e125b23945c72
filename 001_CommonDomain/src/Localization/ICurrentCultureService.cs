using Common.Domain.Application.Events;

namespace Common.Domain.Localization
{
    /// <summary>
    /// The culture the app's texts are shown in, as the device and the user's choice set it.
    /// </summary>
    public interface ICurrentCultureService
    {
        /// <summary>
        /// Tells listeners after the current culture has changed, so they reload their texts.
        /// </summary>
        IEvent<ICurrentCultureChangedListener> CurrentCultureChangedEvent { get; }

        /// <summary>
        /// The current culture's name, e.g. "en-US".
        /// </summary>
        string GetCurrentCultureName();
    }
}
