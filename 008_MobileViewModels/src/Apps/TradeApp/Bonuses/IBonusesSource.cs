using System;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>
    /// The current trading account's bonuses, as the trading server reports them.
    /// </summary>
    public interface IBonusesSource
    {
        decimal TotalBonus { get; }

        decimal ActiveBonus { get; }

        /// <summary>
        /// The part of the bonuses already converted into the balance.
        /// </summary>
        decimal Converted { get; }

        event Action Changed;
    }
}
