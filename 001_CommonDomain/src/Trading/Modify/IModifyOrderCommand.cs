namespace Common.Domain.Trading.Modify
{
    /// <summary>
    /// Changes a pending order.
    /// </summary>
    public interface IModifyOrderCommand
    {
        long OrderId { get; }
        ModifiedOrderFields ModifiedFields { get; }
    }
}
