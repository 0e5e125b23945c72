namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    /// <summary>
    /// Test tools: shows the flags of all countries.
    /// </summary>
    public interface IShowAllFlagsCommand
    {}
}
