namespace Mobile.ViewModels.Services.Analytic
{
    /// <summary>
    /// Names its screen for the analytics the app sends when the screen is shown.
    /// </summary>
    public interface IAnalyticIdProvider
    {
        string AnalyticScreenId { get; }
    }
}
