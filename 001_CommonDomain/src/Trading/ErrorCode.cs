namespace Common.Domain.Trading
{
    /// <summary>
    /// Why the server refused a trade command.
    /// </summary>
    public enum ErrorCode
    {
        NoMoney,
        AbnormalVolume,
        MarketsAreClosed,
        TradingDisabled,
        AccountDisabled,
        ToManyRequests,
        TooManyPositions,
        MaxExposureReached,
        EditForbiddenWithGuaranteedSL
    }
}
