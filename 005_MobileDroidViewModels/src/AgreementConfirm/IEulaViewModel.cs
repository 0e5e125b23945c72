using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    /// <summary>
    /// The screen on which the user confirms the EULA.
    /// </summary>
    public interface IEulaViewModel : IViewModel
    {
    }
}
