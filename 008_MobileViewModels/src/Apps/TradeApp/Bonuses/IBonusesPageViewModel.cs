using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>
    /// The balance line's page of the account's bonuses, as display text.
    /// </summary>
    public interface IBonusesPageViewModel : IViewModel
    {
        string TotalBonus { get; }

        string ActiveBonus { get; }

        string Converted { get; }

        /// <summary>
        /// The converted part of the total bonus, in percent.
        /// </summary>
        string Ratio { get; }
    }
}
