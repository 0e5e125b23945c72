namespace Mobile.ViewModels.Commands.Navigation
{
    /// <summary>
    /// A command that opens a screen.
    /// </summary>
    public interface INavigationCommand : IMobileCommand
    {
    }
}
