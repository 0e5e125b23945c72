namespace Common.Domain.Trading
{
    /// <summary>
    /// The kind of a pending order.
    /// </summary>
    public enum OrderType
    {
        Limit,
        Stop,
        StopLimit
    }
}
