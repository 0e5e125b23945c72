namespace Mobile.ViewModels.Dialogs.Base
{
    /// <summary>
    /// Marks the view models of confirmation dialogs shown over the screen without blocking it.
    /// </summary>
    public interface IModelessConfirmationDialogFragmentViewModel
    {
    }
}
