using Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools;

namespace Mobile.Droid.ViewModels.TestTools.Flags
{
    /// <summary>
    /// Test tools: the flags screen comes with the test tools' views.
    /// </summary>
    public class DroidShowAllFlagsCommand : IShowAllFlagsCommand
    {
    }
}
