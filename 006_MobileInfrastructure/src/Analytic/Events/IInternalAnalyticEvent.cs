namespace Mobile.Infrastructure.Analytic.Events
{
    /// <summary>
    /// An analytic event raised inside the app, to which providers add properties before it is
    /// sent.
    /// </summary>
    public interface IInternalAnalyticEvent
    {
        void AddProperty(string name, string value);
    }
}
