namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties
{
    /// <summary>
    /// Adds the colour theme to internal analytic events.
    /// </summary>
    public interface IColorThemePropertyProvider
    {
        void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent);
    }
}
