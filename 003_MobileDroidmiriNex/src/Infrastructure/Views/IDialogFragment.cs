namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    /// <summary>
    /// Marks the fragments shown as dialogs over the screen.
    /// </summary>
    public interface IDialogFragment
    {
    }
}
