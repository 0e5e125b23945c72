using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    /// <summary>
    /// Its content comes with the EULA screen.
    /// </summary>
    public class EulaViewModel : ViewModel, IEulaViewModel
    {
    }
}
