/*
 * Lists the kinds of blotter items. Each member has an explicit integer, so adding or reordering
 * members does not change existing numeric values.
 */
namespace Common.Domain.Blotter.Events
{
    public enum BlotterItemType
    {
        /// <summary>
        /// Unknown is zero, so a default or unset BlotterItemType reads as Unknown.
        /// </summary>
        Unknown = 0,
        CtidLogin = 1,
        EconomicCalendar = 2,
        Target = 3,
        Autochartist = 4,
        MarketOrderFilled = 5,
        Deposit = 6,
        PendingOrderFilled = 7,
        OrderRejected = 8,
        AccountCreated = 9,
        Withdrawal = 10,
        CopyStrategyProviderCreated = 11,
        CopyStrategyProviderChanged = 12,
        CopyStrategyProviderStopped = 13,
        CopyStrategyProviderStarted = 14,
        CopyStrategyProviderRemoved = 15,
        CopyReceivedCommissions = 16,
        CopyPaidCommissions = 17,
        CopyFollowerCreatedCopying = 18,
        CopyFollowerStartedCopying = 19,
        CopyFollowerStoppedCopying = 20,
        CopyFollowerAddedFunds = 21,
        CopyFollowerWithdrewFunds = 22,
        /// <summary>
        /// News kinds come in adjacent pairs of a WithImage variant and a plain one, 23 through 26.
        /// </summary>
        FinancialNewsWithImage = 23,
        FinancialNews = 24,
        CryptoNewsWithImage = 25,
        CryptoNews = 26,
        CopyFollowingStrategyProviderResumed = 27,
        CopyFollowingStrategyProviderStopped = 28,
        CopyFollowingStrategyProviderRemoved = 29,
        CopyFollowingStarted = 30,
        CopyFollowingStopped = 31,
        CopyFollowingCreated = 32,
        PositionModified = 33,
        PositionClosed = 34,
        /// <summary>
        /// Broker message kinds also pair a plain and a WithImage variant, covering 35 through 40.
        /// </summary>
        BrokerMessageNews = 35,
        BrokerMessageNewsWithImage = 36,
        BrokerMessageOpenAffectedSymbols = 37,
        BrokerMessageOpenAffectedSymbolsWithImage = 38,
        BrokerMessageCreateNewOrder = 39,
        BrokerMessageCreateNewOrderWithImage = 40,
    }
}
