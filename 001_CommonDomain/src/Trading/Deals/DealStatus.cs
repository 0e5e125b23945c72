namespace Common.Domain.Trading.Deals
{
    /// <summary>
    /// How the server executed a deal.
    /// </summary>
    public enum DealStatus
    {
        Filled,
        PartiallyFilled,
        Rejected,
        Missed
    }
}
