using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// A sign-in or sign-up screen.
    /// </summary>
    public interface IAuthenticationViewModelBase : IViewModel
    {}
}
