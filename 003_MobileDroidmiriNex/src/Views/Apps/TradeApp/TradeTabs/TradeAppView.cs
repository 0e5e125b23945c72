using AndroidX.Fragment.App;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs
{
    /// <summary>
    /// The trade app of the app switcher, holding the trade tabs. Its screens come into the build with their issue; the leak detector
    /// already limits its live instances.
    /// </summary>
    public class TradeAppView : Fragment
    {
    }
}
