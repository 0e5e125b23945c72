namespace Common.Domain.Quotes
{
    /// <summary>
    /// Makes subscriptions to updates of <typeparamref name="T"/>.
    /// </summary>
    public interface ISubscriptionFactory<T>
    {
    }
}
