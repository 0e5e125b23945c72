using System.Globalization;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// One of the trading accounts linked to the user's CId.
    /// </summary>
    public sealed class LinkedAccountItemViewModel : ViewModel
    {
        public LinkedAccountItemViewModel(long traderLogin)
        {
            TraderLogin = traderLogin;
        }

        public long TraderLogin { get; }

        public string Title => TraderLogin.ToString(CultureInfo.InvariantCulture);
    }
}
