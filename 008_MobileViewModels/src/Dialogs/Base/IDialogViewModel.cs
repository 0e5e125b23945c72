using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Dialogs.Base
{
    /// <summary>
    /// The view model of a dialog; names its screen for analytics.
    /// </summary>
    public interface IDialogViewModel : IAnalyticIdProvider
    {
    }
}
