namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// Marks the view models of the sign-in screens.
    /// </summary>
    public interface IAuthenticationViewModelBase
    {
    }
}
